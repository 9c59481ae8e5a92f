/*
 * Holds one planet classification name, as read from the stored table.
 */
namespace EDExplorationBuddy.Models
{
    public class PlanetClassification
    {
        public string Name { get; set; }
    }
}
