/*
 * A log severity enum and a struct pairing severity with text.
 */
namespace InControl
{
	public enum LogMessageType
	{
		Info,
		Warning,
		Error
	}


	public struct LogMessage
	{
		public LogMessageType type;
		public string text;
	}
}
