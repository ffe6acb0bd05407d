/*
 * Encrypts and decrypts strings with Rijndael at the managed class's default key and block sizes.
 * The key and IV are both derived from the password with Rfc2898DeriveBytes over a fixed salt and
 * 1000 iterations. Plain text is UTF-8 and cipher text travels as Base64. Because key and IV
 * depend only on the password, decryption needs the exact password used to encrypt, and the same
 * text and password give the same output.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Library {
	/// <summary>
	/// 暗号化処理
	/// </summary>
	public static class Encrypt {
		/// <summary>
		/// 文字列を暗号化する
		/// </summary>
		/// <param name="sourceString">暗号化する文字列</param>
		/// <param name="password">暗号化に使用するパスワード</param>
		/// <returns>暗号化された文字列</returns>
		public static string EncryptString(string sourceString, string password) {
			//RijndaelManagedオブジェクトを作成
			RijndaelManaged rijndael = new RijndaelManaged();
			
			//パスワードから共有キーと初期化ベクタを作成
			byte[] key, iv;
			// Key and IV lengths follow the algorithm's KeySize and BlockSize, which are in bits
			// and converted to bytes inside.
			GenerateKeyFromPassword(password, rijndael.KeySize, out key, rijndael.BlockSize, out iv);
			rijndael.Key = key;
			rijndael.IV = iv;
			
			//文字列をバイト型配列に変換
			byte[] sourceBytes = Encoding.UTF8.GetBytes(sourceString);
			
			//対称暗号化オブジェクトの作成
			ICryptoTransform encryptor = rijndael.CreateEncryptor();
			//バイト型配列を暗号化
			byte[] encryptedBytes = encryptor.TransformFinalBlock(sourceBytes, 0, sourceBytes.Length);
			//閉じる
			encryptor.Dispose();
			// Clear releases the algorithm's resources once the result has been produced.
			rijndael.Clear();
			
			//バイナリデータを文字列に変換して返す
			return Convert.ToBase64String(encryptedBytes);
		}
		
		/// <summary>
		/// 暗号化された文字列を復号化する
		/// </summary>
		/// <param name="sourceString">復号化する暗号化された文字列</param>
		/// <param name="password">暗号化に使用したパスワード</param>
		/// <returns>復号化された文字列</returns>
		public static string DecryptString(string sourceString, string password) {
			//RijndaelManagedオブジェクトを作成
			RijndaelManaged rijndael = new RijndaelManaged();
			
			//パスワードから共有キーと初期化ベクタを作成
			byte[] key, iv;
			GenerateKeyFromPassword(password, rijndael.KeySize, out key, rijndael.BlockSize, out iv);
			rijndael.Key = key;
			rijndael.IV = iv;
			
			//文字列をバイト型配列に戻す
			byte[] sourceBytes = Convert.FromBase64String(sourceString);
			
			//対称暗号化オブジェクトの作成
			ICryptoTransform decryptor = rijndael.CreateDecryptor();
			// Input that is not Base64 has already thrown FormatException; a wrong password or
			// damaged data typically throws CryptographicException during the final block.
			byte[] decryptedBytes;
			try {
				//バイト型配列を復号化
				decryptedBytes = decryptor.TransformFinalBlock(sourceBytes, 0, sourceBytes.Length);
			} finally {
				//閉じる（パスワード違いで例外になっても）
				decryptor.Dispose();
				rijndael.Clear();
			}
			
			//バイナリデータを文字列に変換して返す
			return Encoding.UTF8.GetString(decryptedBytes);
		}
		
		/// <summary>
		/// パスワードから共有キーと初期化ベクタを作成する
		/// </summary>
		/// <param name="password">基になるパスワード</param>
		/// <param name="keySize">共有キーのサイズ（ビット）</param>
		/// <param name="key">作成された共有キー</param>
		/// <param name="blockSize">初期化ベクタのサイズ（ビット）</param>
		/// <param name="iv">作成された初期化ベクタ</param>
		private static void GenerateKeyFromPassword(string password, int keySize, out byte[] key, int blockSize, out byte[] iv) {
			//パスワードから共有キーと初期化ベクタを作成する
			//saltを決める
			byte[] salt = Encoding.UTF8.GetBytes("salt?????????8???????????????");
			//Rfc2898DeriveBytesオブジェクトを作成する
			Rfc2898DeriveBytes deriveBytes = new Rfc2898DeriveBytes(password, salt);
			//反復処理回数を指定する デフォルトで1000回
			deriveBytes.IterationCount = 1000;
			
			//共有キーと初期化ベクタを生成する
			key = deriveBytes.GetBytes(keySize / 8);
			// The IV is taken from the same stream right after the key, so it differs from the
			// key; swapping these two calls changes both and stops existing data from decrypting.
			iv = deriveBytes.GetBytes(blockSize / 8);
		}
	}
}
