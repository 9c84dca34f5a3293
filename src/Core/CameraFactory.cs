/*
 * Builds a new GameObject with a Camera component and returns that camera.
 */
using Evmera.Utility;
using UnityEngine;
namespace Evmera.Core
{
	internal class CameraFactory : IFactory<Camera>
	{
		public Camera Create()
		{
			GameObject gameObject = new GameObject();
			gameObject.AddComponent<Camera>();
			return gameObject.GetComponent<Camera>();
		}
	}
}
