/*
 * Defines an empty GameEvent; listeners match on its type alone.
 */
using Pantheon;

public class ManifestDownloadedEvent : GameEvent
{
}
