// Stand-ins for asset-store namespaces that scripts only import (A* Pathfinding, Master Audio, PicaVoxel,
// Smart Localization, Screenshot Creator, Unity Standard Assets 2D, UNET, UnityEngine.SceneManagement): one empty
// type each, so `using` compiles.

namespace Pathfinding { public class Seeker { } }
namespace DarkTonic.MasterAudio { public class MasterAudio { } }
namespace PicaVoxel { public class Volume { } }
namespace SmartLocalization { public class LanguageManager { } }
namespace DarkArtsStudios.ScreenshotCreator { public class ScreenshotCreator { } }
namespace UnityStandardAssets._2D { public class Camera2DFollow { } }
namespace UnityEngine.Networking { public class NetworkBehaviour { } }
namespace UnityEngine.SceneManagement { public class SceneManager { } }
