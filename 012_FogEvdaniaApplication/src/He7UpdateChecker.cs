/*
 * Wraps the hub update search for this application, passing the product key "FOG" and the
 * major.minor.build file version of the executing assembly. CheckForUpdates either blocks and
 * turns the search result into a localized message, or starts the search on a worker task and
 * returns null at once. A nested ILogger adapter routes the search's log output into the
 * application logger.
 */
using System.Diagnostics;
using System.Reflection;
using System.Threading.Tasks;
using Evdania.Logger;
using evdania.Hub.Integration.Cli;
using Microsoft.Extensions.Logging;
using Fog.Evdania.Application.Properties;

namespace Fog.Evdania.Application
{
	internal class He7UpdateChecker
	{
		private readonly System.Version _version;


		public He7UpdateChecker()
		{
			var FVI = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
			var _major = FVI.FileMajorPart;
			var _minor = FVI.FileMinorPart;
			var _build = FVI.FileBuildPart;

			this._version = new System.Version(_major, _minor, _build);
		}

		public string CheckForUpdates(bool force = false, bool waitForResult = false)
		{
			// The logger is set again on every call, before either search path starts.
			UpdateSearch.SetLogger(new LoggerForUpdateSearch());

			if (waitForResult)
			{
				var searchResult = UpdateSearch.StartCli("FOG", _version, force);
				return ConvertResult(searchResult);
			}
			else
			{
				// Fire-and-forget: neither the result nor any exception of the task is observed
				// here.
				Task.Run(() => UpdateSearch.StartCli("FOG", _version, force));
				return null;
			}
		}

		private string ConvertResult(IHubSearchResult result)
		{
			if (result == null)
			{
				return null;
			}
			// A failed search takes precedence over both flags; otherwise the flags select only
			// service updates, only function updates, both, or neither, meaning up to date.
			if (!result.SuccessfulSearch)
			{
				return Resources.UPDATER_SEARCH_NOT_SUCCESSFUL;
			}
			else if (result.ServiceUpdatesAvailable && !result.FunctionUpdatesAvailable)
			{
				return Resources.UPDATER_SERVICE_UPDATE_AVAILABLE;
			}
			else if (result.FunctionUpdatesAvailable && !result.ServiceUpdatesAvailable)
			{
				return Resources.UPDATER_FEATURE_UPDATE_AVAILABLE;
			}
			else if (result.ServiceUpdatesAvailable && result.FunctionUpdatesAvailable)
			{
				return Resources.UPDATER_SERVICE_AND_FEATURE_UPDATES_AVAILABLE;
			}
			else
			{
				return Resources.UPDATER_UP_TO_DATE;
			}
		}

		private class LoggerForUpdateSearch : ILogger
		{
			public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, System.Exception exception, System.Func<TState, System.Exception, string> formatter)
			{
				if (!IsEnabled(logLevel)) return;
				if (formatter == null) throw new System.ArgumentNullException(nameof(formatter));

				string message;
				// An empty message is still logged when an exception is present; with neither,
				// nothing is written.
				if (string.IsNullOrEmpty(message = formatter(state, exception)))
				{
					if (exception == null)
						return;
				}

				switch (logLevel)
				{
					case LogLevel.Critical:
						Logger.Log.Fatal(message);
						break;
					case LogLevel.Debug:
					case LogLevel.Trace:
						Logger.Log.Debug(message);
						break;
					case LogLevel.Error:
						Logger.Log.Error(message);
						break;
					case LogLevel.Information:
						Logger.Log.Info(message);
						break;
					case LogLevel.Warning:
						Logger.Log.Warn(message);
						break;
					default:
						Logger.Log.Warn($"Encountered unknown log level {logLevel}, writing out as Info.");
						Logger.Log.Info(message, exception);
						break;
				}
			}

			public bool IsEnabled(LogLevel logLevel)
			{
				switch (logLevel)
				{
					case LogLevel.Critical:
						return Logger.Log.IsFatalEnabled;
					// Debug and Trace share the debug level; any other level, such as
					// LogLevel.None, throws here, which also aborts Log.
					case LogLevel.Debug:
					case LogLevel.Trace:
						return Logger.Log.IsDebugEnabled;
					case LogLevel.Error:
						return Logger.Log.IsErrorEnabled;
					case LogLevel.Information:
						return Logger.Log.IsInfoEnabled;
					case LogLevel.Warning:
						return Logger.Log.IsWarnEnabled;
					default:
						throw new System.ArgumentOutOfRangeException(nameof(logLevel));
				}
			}

			public System.IDisposable BeginScope<TState>(TState state)
			{
				// Scopes are not supported; callers get null instead of a disposable scope.
				return null;
			}
		}
	}
}
