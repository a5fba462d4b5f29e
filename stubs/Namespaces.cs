// Stand-in for the namespaces of Unity, Varwin and their plug-ins that the project's files import
// and do not use: one empty type each, so that every using directive resolves.
namespace IngameDebugConsole { public class Console { } }
namespace Varwin.PUN { public class SensorEvent { } }
namespace Varwin.Public { public class Video { } }
namespace DarkTonic.MasterAudio { public class Placeholder { } }
namespace TMPro { public class Placeholder { } }
namespace UnityEngine.Events { public class Placeholder { } }
namespace UnityEngine.Networking { public class Placeholder { } }
namespace UnityEngine.XR { public class Placeholder { } }
namespace Varwin.Alerts { public class Placeholder { } }
namespace Varwin.Core.Networking { public class Placeholder { } }
namespace Varwin.Data.ServerData { public class Placeholder { } }
namespace Varwin.Helpers { public class Placeholder { } }
namespace Varwin.Localization { public class Placeholder { } }
namespace Varwin.Log { public class Placeholder { } }
namespace Varwin.Models.Data { public class Placeholder { } }
namespace Varwin.Platform { public class Placeholder { } }
namespace Varwin.PlatformAdapter { public class Placeholder { } }
namespace Varwin.PublicTypes { public class Placeholder { } }
namespace Varwin.SimpleJSON { public class Placeholder { } }
namespace Varwin.UI.MiniJSON { public class Placeholder { } }
namespace Varwin.Web { public class Placeholder { } }
namespace Varwin.WWW { public class Placeholder { } }
