/*
 * Tracks load status; Pending is zero, so it is the default.
 */
namespace Evmera.Downloads;

internal enum LoadState {
	Pending = 0,
	Loaded = 1
}
