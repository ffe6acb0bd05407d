/*
 * Holds pixel sizes for several iPhone and iPad screens and a device enum. No method reads the
 * size constants: GetDispDevice always returns unknown, and IsIphone and IsIpad always return
 * false.
 */
using UnityEngine;

namespace Library {
	public static class AppleDevice {
		public enum DispDevice {
			/// <summary>
			/// unknown is 0, the enum's default, so an unset field also reads as unknown.
			/// </summary>
			unknown = 0,
			iPhoneClassic,
			iPhoneRetina,
			iPhone5,
			iPadRetina,
			iPadClassic
		}
		
		public const int IPHONE5_W				= 640;
		public const int IPHONE5_H				= 1136;
		public const int IPHONE_RETINA_W		= 640;
		public const int IPHONE_RETINA_H		= 960;
		public const int IPHONE_CLASSIC_W		= 320;
		public const int IPHONE_CLASSIC_H		= 480;
		public const int IPAD_RETINA_W			= 1536;
		public const int IPAD_RETINA_H			= 2048;
		public const int IPAD_CLASSIC_W			= 1024;
		public const int IPAD_CLASSIC_H 		= 768;
		
		public static DispDevice GetDispDevice(){
			return DispDevice.unknown;
			}
		
		public static bool IsIphone(){
			return false;
			}
		
		public static bool IsIpad(){
			return false;
			}
		}
}
