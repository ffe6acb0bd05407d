/*
 * Loads saved progress and settings when the single instance is built, keeps them in memory, and
 * writes each to its own file under the user data folder. Either loader that gets null or fails
 * replaces the data with a fresh default and saves it at once. Progress changed through Clear
 * stays in memory until SaveGameFile is called, while SetMute rewrites the settings file
 * immediately. The two loaders pass the same two key strings that the save methods use.
 */
#define MODE_DEBUG
using System.IO;

using Common.Enums;
using Library;

namespace Common {
	public class GlobalManager : Singleton<GlobalManager> {
		private static readonly string GAME_FILE_FULL_PATH = Consts.USER_DATA_PATH + "/" + Consts.SAVE_FILE_NAME;
		private static readonly string CONFIG_FILE_FULL_PATH = Consts.USER_DATA_PATH + "/" + Consts.CONFIG_FILE_NAME;
		
		public LocalData localData { get; private set; }
		
		private GameData				_gameData;
		private ConfigData				_configData;
		
		// 初期化
		public GlobalManager(){
			// Both files are loaded before LocalData is made; LocalData starts fresh for each
			// instance and neither save method writes it.
			LoadFile();
			localData = new LocalData();
		}
		
		/// <summary>
		/// Stores val directly as the sound-enabled flag and rewrites the config file.
		/// </summary>
		public void SetMute(bool val){			
			_configData.SetSoundEnable(val);
			SaveConfigFile();
		}
		
		public bool IsSoundEnable(){
			return _configData.isSoundEnable;
		}
		
		// 諸々ファイル操作
		public void SaveGameFile(){			
			FileManager.SaveToXml(
				_gameData,
				GAME_FILE_FULL_PATH,
				"YOUR_SAVE_KEY_16",
				"YOURKEY2");
		}
		
		public void SaveConfigFile(){	
			FileManager.SaveToXml(
				_configData,
				CONFIG_FILE_FULL_PATH,
				"YOUR_SAVE_KEY_16",
				"YOURKEY2");
		}
		
		public void DeleteGameFile(){
			DeleteFile(GAME_FILE_FULL_PATH);
		}
		
		public void DeleteConfigFile(){
			DeleteFile(CONFIG_FILE_FULL_PATH);
		}
		
		
		public bool IsClear(int area, int stage){
			return _gameData.IsClear(area, stage);
		}
		
		public void Clear(int area, int stage){
			_gameData.Clear(area, stage);
		}
		
		private void DeleteFile(string path){
			if(File.Exists(path)){
				FileManager.DeleteFile(path);
			}
		}
		
		private void LoadSaveFile() {
			try {
				_gameData = FileManager.LoadFromXml<GameData>(
					GAME_FILE_FULL_PATH,
					"YOUR_SAVE_KEY_16",
					"YOURKEY2");
				
				_gameData.Log();
			
				if(_gameData == null){
					_gameData = new GameData();
					_gameData.Reset();
					SaveGameFile();
				}
			} catch {
				// Any exception, from an unreadable file or otherwise, removes the old file and
				// writes a fresh default in its place.
				DeleteFile(GAME_FILE_FULL_PATH);
				_gameData = new GameData();
				_gameData.Reset();
				SaveGameFile();
			}
		}
		
		private void LoadConfigFile() {
			try {
				_configData = FileManager.LoadFromXml<ConfigData>(
					CONFIG_FILE_FULL_PATH,
					"YOUR_SAVE_KEY_16",
					"YOURKEY2");
			
				if(_configData == null){
					_configData = new ConfigData();
					_configData.Reset();
					SaveConfigFile();
				}
			} catch {
				DeleteFile(CONFIG_FILE_FULL_PATH);
				_configData = new ConfigData();
				SaveConfigFile();
			}
		}

		private void LoadFile(){
			LoadSaveFile();
			LoadConfigFile();
		}
	}
}
