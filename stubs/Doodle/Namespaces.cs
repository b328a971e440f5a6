// Stand-ins for the namespaces that files import (the maker's kit and outside libraries), with what is used from them.
namespace DalteRex.Kit
{
    public static class KitExtensions
    {
        public static void Log(this object o) { _.Log(o); }
    }
}

namespace DalteRex.core.mvcs { }

namespace SKUI { }

namespace MiniJSON { }

namespace Coffee.UIEffects { }

namespace UnityEngine.UI { }
