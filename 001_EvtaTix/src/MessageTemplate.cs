using System.Collections.Generic;

/// <summary>
/// A server message's text as a localization template: the term's id and the values put into it.
/// </summary>
public class MessageTemplate
{
    public string TemplateId;
    public Dictionary<string, string> Parameters;
}
