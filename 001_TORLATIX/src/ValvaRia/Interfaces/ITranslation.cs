/*
 * Declares three string lookups sharing one signature: class name, element, default text and
 * format arguments.
 */
namespace ValvaRia.Interfaces;

public interface ITranslation
{
	string Txt(string className, string element, string defaultText, params object[] args);

	string Tip(string className, string element, string defaultText, params object[] args);

	string Msg(string className, string element, string defaultText, params object[] args);
}
