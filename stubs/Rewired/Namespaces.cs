// Stand-in for the Rewired controller templates and namespaces that the game's Rewired sources and InputManager.cs name.
namespace Rewired
{
    public interface IControllerTemplate { }
    public interface IControllerTemplateAxis { }
}

namespace Rewired.Utils { public static class MathTools { } }
namespace Rewired.Utils.Interfaces { public interface IExternalTools { } }
namespace Rewired.Data { public class UserData { } }
namespace Rewired.Data.Mapping { public class HardwareJoystickMap { } }
