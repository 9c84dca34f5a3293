/*
 * Checks unit settings before use. A size must exceed a small minimum, and a mesh must have one of
 * three known vertex counts.
 */
using UnityEngine;

namespace Evmera.AdUnit {
  public static class UnitConfigurationValidator {
    public const float MINIMUM_SCALE = 0.0001f;
    public const int BASE_UNIT_VERTEX_COUNT = 50;
    public const int BEND_UNIT_VERTEX_COUNT = 242;
    public const int ONE_SIDED_UNIT_VERTEX_COUNT = 25;
    internal const string MeshRequiredMessage = "Evmera generated mesh is required";
    internal const string InvalidSizeMessage = "Size setting is invalid";


    public static bool IsSizeValid(float meshSize) {
      return meshSize > MINIMUM_SCALE;
    }

    public static bool IsValidMesh(Mesh mesh) {
      int vertexCount = mesh.vertexCount;
      // Only these exact counts pass, so a mesh with any other number of vertices is rejected.
      return vertexCount == BASE_UNIT_VERTEX_COUNT || vertexCount == BEND_UNIT_VERTEX_COUNT || vertexCount == ONE_SIDED_UNIT_VERTEX_COUNT;
    }
  }
}
