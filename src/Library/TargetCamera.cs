/*
 * Follows target every frame, keeping the offset measured once in Awake.
 */
using UnityEngine;

namespace Library
{
	public class TargetCamera : MonoBehaviour
	{
	
		public GameObject target;
		
		private Vector3 _reach;
		
		private void Awake()
		{
			// target must be assigned before Awake runs.
			_reach = target.transform.position - transform.position;
		}
		
		private void Start()
		{
		
		}
		
		private void Update()
		{
			transform.position = target.transform.position - _reach;
		}
	}
}
