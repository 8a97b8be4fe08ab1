using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Talnelia.App.Logging;

/// <summary>
/// The add-in's log: each message is appended as one line to the file given at construction,
/// with its level, the source type and the context properties.
/// </summary>
public class Logger
{
	private readonly string m_Path;

	private readonly string m_Source;

	private readonly string m_Context;

	public Logger(string path, Type source, Dictionary<string, string> properties)
	{
		m_Path = path;
		m_Source = source.Name;
		m_Context = string.Join(" ", properties.Select(p => p.Key + "=" + p.Value));
	}

	public void InfoFormat(string format, params object[] args)
	{
		Write("INFO", format, args);
	}

	public void WarnFormat(string format, params object[] args)
	{
		Write("WARN", format, args);
	}

	private void Write(string level, string format, object[] args)
	{
		// Without arguments the text is written as it is, so braces in a message need no escaping.
		string message = (args == null || args.Length == 0) ? format : string.Format(format, args);
		File.AppendAllText(m_Path, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {level} {m_Source} [{m_Context}] {message}{Environment.NewLine}");
	}
}
