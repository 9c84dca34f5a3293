// Namespaces that model files import while they hold no types yet.
namespace Evmera.Helpers { }

namespace Evmera.AdsManagement { }
