/*
 * Three-way setting: yes, no, or decided automatically.
 */
namespace FluffyUnderware.Curvy.Generator
{
    public enum CGYesNoAuto { Yes, No, Auto }
}
