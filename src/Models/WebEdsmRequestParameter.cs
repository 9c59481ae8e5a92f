/*
 * Defines the parameter objects for web requests: an abstract base whose protected constructor
 * allows only subclasses, one subclass wrapping a single StarSystem, and one holding a system name
 * and radius along with a result list and a request flag.
 */
using System.Collections.Generic;

namespace EDExplorationBuddy.Models
{
    public abstract class WebEdsmRequestParameter
    {
        protected WebEdsmRequestParameter() { }
    }

    public class WebEdsmRequestParameterStarSystem : WebEdsmRequestParameter
    {
        public StarSystem StarSystem { get; }

        public WebEdsmRequestParameterStarSystem(StarSystem starSystem)
        {
            StarSystem = starSystem;
        }
    }

    public class WebEdsmRequestParameterSurroundings : WebEdsmRequestParameter
    {
        public string StarSystemName { get; }
        public SurroundingsRadius Radius { get; }
        public List<StarSystem> StarSystems { get; }

        public bool WasAlreadyRequestedForCurrentSystem { get; set; }

        public WebEdsmRequestParameterSurroundings(string starSystemName, SurroundingsRadius radius)
        {
            StarSystemName = starSystemName;
            Radius = radius;

            // Starts empty and has no setter, so callers fill this list rather than replace it.
            StarSystems = new List<StarSystem>();
            WasAlreadyRequestedForCurrentSystem = false;
        }
    }
}
