/*
 * Groups the game's shared enumerations: scenes, actor kinds, map tile kinds, item kinds, facing
 * directions, layer depths and test device indices. Members without an explicit value take the
 * previous value plus one, so inserting or reordering them renumbers every later member.
 */
namespace Common
{
    /// <summary>
    /// 列挙型をまとめた名前空間。
    /// </summary>
    namespace Enums
    {
        /// <summary>
        /// シーン
        /// </summary>
        public enum Shenes
        {
            /// <summary>
            /// None takes 0, which is the default value of any Shenes field.
            /// </summary>
            None,
            Init,
            Title,
            StageSelect,
            MainGame,
        }

        /// <summary>
        /// アクターの種類
        /// </summary>
        public enum ActorTypes
        {
            None,
            Player,
            BlueSlime,
            RedSlime,
            GreenSlime,
            BlueWizard,
            RedWizard,
            YellowWizard,
            Door,
            Fire,
        }

        /// <summary>
        /// マップチップの種類
        /// </summary>
        public enum MapTypes
        {
            none = 0,
            sea,
            gravel,
            grass,
            forest,
            middleMounten,
            hiMounten,

            goal,

            bridge_v,
            bridge_h,
        }

        /// <summary>
        /// アイテムの種類
        /// </summary>
        public enum ItemTypes
        {
            none = 0,

            /// <summary>
            /// These follow none, so allow_8 through allow_4 are 1 to 4, and their suffixes match
            /// the Direction values.
            /// </summary>
            allow_8,
            allow_6,
            allow_2,
            allow_4,

            hart,
            key,
            dungeon,

            none2,

            /// <summary>
            /// Since none2 is 8, env_allow_8 through env_allow_4 are 9 to 12, and spell_fire is 13.
            /// </summary>
            env_allow_8,
            env_allow_6,
            env_allow_2,
            env_allow_4,

            spell_fire,
            spell_ice,
            spell_thunder,
        }

        /// <summary>
        /// モブの向き
        /// </summary>
        public enum Direction
        {
            /// <summary>
            /// The values follow a numeric keypad, where 8 sits above 5, 6 to its right, 2 below
            /// and 4 to its left.
            /// </summary>
            Up = 8,
            Right = 6,
            Down = 2,
            Left = 4,
        }

        /// <summary>
        /// sortinglayer
        /// </summary>
        public enum LayerZ
        {
            /// <summary>
            /// mapChip is implicitly 0, so the depths run 0, -1, -2, -3.
            /// </summary>
            mapChip,
            item = -1,
            actor = -2,
            effect = -3,
        }

        /// <summary>
        /// Androidテスト端末ID
        /// </summary>
        enum AndroidTestDeviceIDs
        {
            /// <summary>
            /// With no access modifier, this enum is internal to its assembly.
            /// </summary>
            TEST_DEVICE_ID_PLACEHOLDER_1 = 0,
            TEST_DEVICE_ID_PLACEHOLDER_2 = 1,
        }
    }
}
