// The configuration of the card form now open, shared with the controller and the CVV pop-up.
using Pridevel.Controllers;

namespace Pridevel
{
    public static class App
    {
        public static ConfigurationController configuration = new ConfigurationController();
    }
}
