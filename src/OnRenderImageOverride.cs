/*
 * Copies each rendered image unchanged to the destination; subclasses can override this step.
 */
using UnityEngine;

namespace Evmera;

internal class OnRenderImageOverride : MonoBehaviour
{
	protected virtual void OnRenderImage(RenderTexture src, RenderTexture dst)
	{
		Graphics.Blit(src, dst);
	}
}
