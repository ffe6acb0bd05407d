/*
 * Holds a single T, built by its parameterless constructor when the static field initializes.
 */
using UnityEngine;

namespace Library
{
	public class Singleton<T> where T: class, new()
	{
		static T  singleton = new T();
		
		public static T GetInstance()
		{
			return singleton;
		}
	}
}
