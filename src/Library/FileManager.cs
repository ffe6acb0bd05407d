/*
 * Moves and deletes files, and stores objects as XML inside a Rijndael-encrypted file. SaveToXml
 * serializes into an encrypting CryptoStream over a newly created file, and LoadFromXml reads it
 * back through a decrypting one. Both calls must get the same key and IV strings. Those strings
 * become bytes through UTF-16 (Encoding.Unicode), two bytes per character, so their byte lengths
 * must fit Rijndael's key sizes and the 16-byte default block.
 */
using System.IO;
using System.Runtime;
using System.Xml.Serialization;
using System.Security.Cryptography;
using UnityEngine;

namespace Library
{
	public static class FileManager
	{
		//ファイルを移動する
		public static void Move( string fromPath, string toPath )
		{
			File.Move(fromPath, toPath);
		}

		//XMLからロード
		public static T LoadFromXml<T>( string path, string key, string IV ) where T: class
		{
			// A missing file yields null instead of an exception; a wrong key or damaged file can
			// still throw while deserializing.
			if( File.Exists(path) == false)
			{
				//ファイルが存在しない場合はnullを返す
				return null;
			}

			object obj = null;
			//TにNewが使えないため、XmlSerializerのコンストラクタはtypeofで型情報を渡す
			XmlSerializer serializer = new XmlSerializer(typeof(T));

			using(SymmetricAlgorithm sa = new RijndaelManaged())
			{
                ICryptoTransform trans = sa.CreateDecryptor(System.Text.Encoding.Unicode.GetBytes(key), System.Text.Encoding.Unicode.GetBytes(IV));

				using(FileStream fs = new FileStream(path, FileMode.Open))
				{
					using(CryptoStream cs = new CryptoStream(fs, trans, CryptoStreamMode.Read))
					{
						obj = serializer.Deserialize(cs);
					}
				}
			}

			T t = ( T )obj;
			Debug.Log( "Load:" + path );

			//ロード結果を返す
			return t;
		}

		//XMLへセーブ
		public static void SaveToXml<T>( T obj, string path, string key, string IV )
		{

			XmlSerializer serializer = new XmlSerializer(typeof(T));

			using (SymmetricAlgorithm sa = new RijndaelManaged())
			{
                
				ICryptoTransform trans = sa.CreateEncryptor(System.Text.Encoding.Unicode.GetBytes(key), System.Text.Encoding.Unicode.GetBytes(IV));

				// FileMode.Create truncates any existing file. The inner CryptoStream is disposed
				// first, which writes the final padded block before the file closes.
				using (FileStream fs = new FileStream(path, FileMode.Create))
				{
					using (CryptoStream cs = new CryptoStream(fs, trans, CryptoStreamMode.Write))
					{
						serializer.Serialize(cs, obj);
					}
				}
			}

			D.Log("File Exists:" + File.Exists(path), false);
			Debug.Log( "Save:" + path );

		}

		//ファイルの削除
		public static void DeleteFile( string path ) {
			File.Delete(path);
			Debug.Log("Delete:" + path);
		}



	}
}
