/*
 * Holds a feature name and an optional variable name, set only by the constructor. The variable
 * defaults to null.
 */
namespace TorneVik.Common
{
    public class GameFeature
    {
        public GameFeature(string name, string leanplumVariable = null)
        {
            this.Name = name;
            this.LeanplumVariable = leanplumVariable;
        }

        public string Name { get; private set; }
        public string LeanplumVariable { get; private set; }
    }
}
