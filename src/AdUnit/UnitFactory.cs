/*
 * Builds ad unit GameObjects from a UnitConfiguration. Every public Create overload forwards to
 * CreateUnit and passes null for what it does not take, so at most one of mesh, texture and sprite
 * ever arrives. CreateUnit checks the inputs first. Only on success does it create the object,
 * have UnitRendererFactory add a renderer, attach the mesh or sprite, size the object with
 * SizeConfigurator, and attach a BaseUnit set up with the configuration, renderer and default
 * texture. The static counter is shared by every call.
 */
using Evmera.Ads.Core;
using Evmera.AdUnit.Renderer;
using UnityEngine;
using Logger = Evmera.Logging.Logger;

namespace Evmera.AdUnit
{
	public static class UnitFactory
	{
		private const string TextureRenderTypeError = "Impossible to set texture to {0} render type";

		private const string MeshRenderTypeError = "Impossible to set mesh to {0} render type";

		private const string DefaultTextureValidationError = "Default texture did not pass validation";

		private const string GameObjectNameFormat = "AdUnit-{0}";

		/// <summary>
		/// Advances only for a unit that passes validation and has no given name, so automatic
		/// names run AdUnit-1, AdUnit-2 and so on, and the counter is never reset.
		/// </summary>
		private static int unitCounter;

		/// <summary>
		/// With a centre pivot and 100 pixels per unit, a 200 by 100 placeholder becomes a sprite 2
		/// by 1 world units across.
		/// </summary>
		private const float SpritePixelsPerUnit = 100f;

		private const uint SpriteExtrude = 0u;

		private static Vector2 spritePivot;

		static UnitFactory()
		{
			spritePivot = new Vector2(0.5f, 0.5f);
		}

		public static GameObject Create(UnitConfiguration config)
		{
			return CreateUnit(config, null, null, null, null);
		}

		public static GameObject Create(UnitConfiguration config, string gameObjectName)
		{
			return CreateUnit(config, null, null, null, gameObjectName);
		}

		public static GameObject Create(UnitConfiguration config, Mesh mesh)
		{
			return CreateUnit(config, mesh, null, null, null);
		}

		public static GameObject Create(UnitConfiguration config, Mesh mesh, string gameObjectName)
		{
			return CreateUnit(config, mesh, null, null, gameObjectName);
		}

		public static GameObject Create(UnitConfiguration config, Texture2D defaultTexture)
		{
			return CreateUnit(config, null, defaultTexture, null, null);
		}

		public static GameObject Create(UnitConfiguration config, Texture2D defaultTexture, string gameObjectName)
		{
			return CreateUnit(config, null, defaultTexture, null, gameObjectName);
		}

		public static GameObject Create(UnitConfiguration config, Sprite defaultSprite)
		{
			return CreateUnit(config, null, null, defaultSprite, null);
		}

		public static GameObject Create(UnitConfiguration config, Sprite defaultSprite, string gameObjectName)
		{
			return CreateUnit(config, null, null, defaultSprite, gameObjectName);
		}

		/// <summary>
		/// Checks what is given against the render type, then builds the unit: its renderer, its
		/// size, and the default texture or sprite, else the placeholder. A refusal is logged and
		/// leaves nothing behind.
		/// </summary>
		private static GameObject CreateUnit(UnitConfiguration config, Mesh mesh, Texture2D defaultTexture, Sprite defaultSprite, string gameObjectName)
		{
			RenderType renderType = config.RenderType;
			string error = null;
			// A texture requires a non-Sprite render type and a sprite requires Sprite; for
			// example, a texture with RenderType.Sprite yields "Impossible to set texture to
			// Sprite render type".
			if ((defaultTexture != null && renderType == RenderType.Sprite) || (defaultSprite != null && renderType != RenderType.Sprite))
			{
				error = string.Format(TextureRenderTypeError, renderType);
			}
			else if (mesh != null && renderType != RenderType.Mesh)
			{
				error = string.Format(MeshRenderTypeError, renderType);
			}
			else if (defaultTexture != null && !SizeConfigurator.IsSizeSuitsAnyRatio(defaultTexture.width, defaultTexture.height))
			{
				error = DefaultTextureValidationError;
			}
			else if (!UnitConfigurationValidator.IsSizeValid(config.ViewData.Size))
			{
				error = UnitConfigurationValidator.InvalidSizeMessage;
			}
			else if (mesh != null && !UnitConfigurationValidator.IsValidMesh(mesh))
			{
				error = UnitConfigurationValidator.MeshRequiredMessage;
			}
			// The checks form an else-if chain, so only the first failure is logged, and the early
			// return comes before any GameObject exists.
			if (error != null)
			{
				Logger.LogError(error);
				return null;
			}

			// The pre-increment makes the first automatic name AdUnit-1.
			GameObject gameObject = new GameObject(gameObjectName ?? string.Format(GameObjectNameFormat, ++unitCounter));
			UnitRenderer renderer = UnitRendererFactory.Create(gameObject, config.ViewData, config.ShaderType, renderType);
			if (mesh != null)
			{
				// The earlier check ensures a mesh only gets here with the Mesh render type, for
				// which this expects the renderer factory to have added a MeshFilter.
				gameObject.GetComponent<MeshFilter>().sharedMesh = mesh;
			}
			// A Sprite unit always gets a sprite: the given one, or else the placeholder texture
			// wrapped in a full-rect sprite.
			if (renderType == RenderType.Sprite)
			{
				Texture2D texture = (Texture2D)PlaceholderProvider.GetPlaceholderTexture();
				gameObject.GetComponent<SpriteRenderer>().sprite = defaultSprite != null ? defaultSprite
					: Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), spritePivot, SpritePixelsPerUnit, SpriteExtrude, SpriteMeshType.FullRect);
			}
			SizeConfigurator.Configurate(gameObject, config.ViewData, renderType);
			// BaseUnit receives the given sprite's texture, else the default texture, which may be
			// null.
			gameObject.AddComponent<BaseUnit>().Setup(config, renderer, defaultSprite != null ? defaultSprite.texture : defaultTexture);
			return gameObject;
		}
	}
}
