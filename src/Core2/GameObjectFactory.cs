/*
 * Makes a new, empty GameObject with one fixed name on every Create call.
 */
using Evmera.Utility;
using UnityEngine;

namespace Evmera.Core2;

internal class GameObjectFactory : IFactory<GameObject>
{
	private const string EncodedName = "YWR2ZXJ0eQ==";

	public GameObject Create()
	{
		return new GameObject(EncodedName);
	}
}
