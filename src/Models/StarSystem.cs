/*
 * Plain data holder that carries only a star system's name.
 */
namespace EDExplorationBuddy.Models
{
    public class StarSystem
    {
        public string Name { get; set; }
    }
}
