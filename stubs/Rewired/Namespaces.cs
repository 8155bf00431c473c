// Stand-in for the parts of Rewired that the game's Rewired sources (IFlightPedalsTemplate.cs,
// RewiredPointerInputModule.cs) and InputManager.cs name: controller templates, and the namespaces they import,
// of which the game calls nothing.
namespace Rewired
{
    public interface IControllerTemplate { }
    public interface IControllerTemplateAxis { }
}

namespace Rewired.Utils { public static class MathTools { } }
namespace Rewired.Utils.Interfaces { public interface IExternalTools { } }
namespace Rewired.Data { public class UserData { } }
namespace Rewired.Data.Mapping { public class HardwareJoystickMap { } }
