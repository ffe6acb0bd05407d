/*
 * Pins chosen transform components to their values at Awake. Each Update writes the saved value
 * back for every axis whose lock flag is set and leaves the others free. It undoes changes made
 * before this Update in the frame. Changes made after it, such as in LateUpdate, stay visible
 * until the next frame.
 */
using UnityEngine;

namespace Library
{
	public class TransformLock : MonoBehaviour {

		[SerializeField] private bool lockRotX;
		[SerializeField] private bool lockRotY;
		[SerializeField] private bool lockRotZ;
		[SerializeField] private bool lockPosX;
		[SerializeField] private bool lockPosY;
		[SerializeField] private bool lockPosZ;
		[SerializeField] private bool lockScaleX;
		[SerializeField] private bool lockScaleY;
		[SerializeField] private bool lockScaleZ;

		/// <summary>
		/// Quaternion and Vector3 are structs, so this snapshot does not follow later changes to
		/// the transform.
		/// </summary>
		private class FirstState {
			public Vector3 position;
			public Quaternion localRotation;
			public Vector3 localScale;
		}

		/// <summary>
		/// A copy of the first state, set in Awake, before any Update reads it.
		/// </summary>
		private FirstState _firstTransform;

		void Awake() {
			//初期状態を保存
			_firstTransform = new FirstState { position = transform.position, localRotation = transform.localRotation, localScale = transform.localScale };
		}

		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {


			if (lockRotX == true) {
				// Rotation locks pass single Quaternion components x, y and z, not Euler angles.
				transform.SetRotX(_firstTransform.localRotation.x);
			}
			if (lockRotY == true) {
				transform.SetRotY(_firstTransform.localRotation.y);
			}
			if (lockRotZ == true) {
				transform.SetRotZ(_firstTransform.localRotation.z);
			}

			if (lockPosX == true) {
			    // Position was saved from world-space transform.position, while rotation and scale
			    // were saved as local values.
			    transform.SetPosX(_firstTransform.position.x);
			}
			if (lockPosY == true) {
				transform.SetPosY(_firstTransform.position.y);
			}
			if (lockPosZ == true) {
				transform.SetPosZ(_firstTransform.position.z);
			}

			if (lockScaleX == true) {
				transform.SetScaleX(_firstTransform.localScale.x);
			}
			if (lockScaleY == true) {
				transform.SetScaleY(_firstTransform.localScale.y);
			}
			if (lockScaleZ == true) {
				transform.SetScaleZ(_firstTransform.localScale.z);
			}

		}
	}
}
