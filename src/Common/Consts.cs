/*
 * Shared constants: save, config and image file names, the manager object name, area and stage
 * limits, and two Unity storage paths.
 */
namespace Common
{
	public static class Consts
	{
		/// <summary>
		/// Read from Unity once, when the class is first used, so the value stays fixed for the
		/// run.
		/// </summary>
		public readonly static string USER_DATA_PATH = UnityEngine.Application.persistentDataPath ;
		public const string LEADER_BOARD_ID = "" ;
		public const string GAME_FEAT_ID = "" ;
		public const string ENCRIPT_KEY = "YOUR_KEY_16CHARS" ;
		public const string ENCRIPT_IV = "YOUR_IV8" ;
		public const string SAVE_FILE_NAME = "mgm.chk" ;
		public const string CONFIG_FILE_NAME = "config.chk" ;
		public const string TWEET_IMAGE_NAME = "result.png" ;
		public const string MANAGER_NAME = "_Manager" ;
		public const int MAX_AREA_NUM = 5 ;
		public const int MAX_STAGE_NUM = 12 ;
		public readonly static string USER_CACHE_PATH = UnityEngine.Application.temporaryCachePath ;
	}
}
