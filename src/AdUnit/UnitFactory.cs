using UnityEngine;

namespace Evmera.AdUnit
{
	public static class UnitFactory
	{
		private const string TextureRenderTypeError = "Impossible to set texture to {0} render type";

		private const string MeshRenderTypeError = "Impossible to set mesh to {0} render type";

		private const string DefaultTextureValidationError = "Default texture did not pass validation";

		private const string GameObjectNameFormat = "AdUnit-{0}";

		private static int unitCounter;

		private const float SpritePixelsPerUnit = 100f;

		private const uint SpriteExtrude = 0u;

		private static Vector2 spritePivot;

		static UnitFactory()
		{
		}

		public static GameObject Create(UnitConfiguration config)
		{
			return null;
		}

		public static GameObject Create(UnitConfiguration config, string gameObjectName)
		{
			return null;
		}

		public static GameObject Create(UnitConfiguration config, Mesh mesh)
		{
			return null;
		}

		public static GameObject Create(UnitConfiguration config, Mesh mesh, string gameObjectName)
		{
			return null;
		}

		public static GameObject Create(UnitConfiguration config, Texture2D defaultTexture)
		{
			return null;
		}

		public static GameObject Create(UnitConfiguration config, Texture2D defaultTexture, string gameObjectName)
		{
			return null;
		}

		public static GameObject Create(UnitConfiguration config, Sprite defaultSprite)
		{
			return null;
		}

		public static GameObject Create(UnitConfiguration config, Sprite defaultSprite, string gameObjectName)
		{
			return null;
		}
	}
}
