/*
 * Defines an empty GameEvent whose type alone is its message.
 */
using Pantheon;

public class DownloadCanceledEvent : GameEvent
{

}
