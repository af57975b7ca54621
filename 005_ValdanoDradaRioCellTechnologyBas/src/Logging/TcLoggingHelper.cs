/*
 * Builds plain-text diagnostic reports: a formatted stack trace, a block of machine, user and
 * assembly facts, and two styles of exception dump. ExceptionToString recurses into inner
 * exceptions first, then adds the system block, the exception fields and a stack trace.
 * WriteExceptionDetails prints the outer exception first and walks inward, reading a fixed list of
 * properties by reflection. Many lookups that can fail are wrapped, so a failure writes an error
 * message or a fallback value into the text instead of throwing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Threading;

namespace Valdano.DradaRio.Cell.TechnologyBase.Logging
{
	public static class TcLoggingHelper
	{
		/// <summary>
		/// Appends one StackFrameToString block per frame. A frame is skipped when its declaring
		/// type's name contains strSkipClassName. A frame whose method has no declaring type is
		/// never skipped, because the null-conditional comparison is then false.
		/// </summary>
		public static string EnhancedStackTrace(StackTrace objStackTrace, string strSkipClassName = null)
		{
			var objSB = new StringBuilder();
			objSB.Append(Environment.NewLine);
			objSB.Append("---- Stack Trace ----");
			objSB.Append(Environment.NewLine);

			for (int intFrame = 0; intFrame <= objStackTrace.FrameCount - 1; intFrame++)
			{
				var objStackFrame = objStackTrace.GetFrame(intFrame);
				var objMethodBase = objStackFrame.GetMethod();
				if (strSkipClassName != null)
				{
					if (objMethodBase.DeclaringType?.Name.IndexOf(strSkipClassName) > -1)
						continue;
				}

				objSB.Append(StackFrameToString(objStackFrame));
			}

			objSB.Append(Environment.NewLine);
			return objSB.ToString();
		}

		public static string EnhancedStackTrace(Exception objException)
		{
			// Passing true captures file, line and column where symbols exist.
			return EnhancedStackTrace(new StackTrace(objException, true));
		}

		public static string EnhancedStackTrace()
		{
			// Traces the current call, including this helper's own frames, and drops frames from
			// any type whose name contains ExceptionManager.
			return EnhancedStackTrace(new StackTrace(true), "ExceptionManager");
		}

		/// <summary>
		/// Formats one frame as two lines: "Namespace.Type.Method(name As Type, ...)", then a
		/// location line. When no source file is known, the location falls back to the parent
		/// assembly's file name and native offset; for example, offset 42 prints as "N 00042".
		/// </summary>
		public static string StackFrameToString(StackFrame sf)
		{
			var sb = new StringBuilder();

			MemberInfo mi = sf.GetMethod();

			sb.Append("   ");
			if (mi.DeclaringType != null)
			{
				sb.Append(mi.DeclaringType.Namespace);
				sb.Append(".");
				sb.Append(mi.DeclaringType.Name);
				sb.Append(".");
			}
			sb.Append(mi.Name);

			// Add parameter information inside the paranetheses.
			ParameterInfo[] pi = sf.GetMethod().GetParameters();
			sb.Append("(");
			int x = 0;
			foreach (ParameterInfo p in pi)
			{
				x += 1;
				// x counts parameters, so the comma goes only before the second and later ones.
				if (x > 1)
					sb.Append(", ");
				sb.Append(p.Name);
				sb.Append(" As ");
				sb.Append(p.ParameterType.Name);
			}
			sb.Append(")");
			sb.Append(Environment.NewLine);

			// If source code is available, append location info.
			sb.Append("       ");
			if (string.IsNullOrEmpty(sf.GetFileName()))
			{
				sb.Append(Path.GetFileName(ParentAssembly().CodeBase));
				sb.Append(": N ");
				sb.Append(string.Format("{0:#00000}", sf.GetNativeOffset()));
			}
			else
			{
				sb.Append(Path.GetFileName(sf.GetFileName()));
				sb.Append(": line ");
				sb.Append(string.Format("{0:#0000}", sf.GetFileLineNumber()));
				sb.Append(", col ");
				sb.Append(string.Format("{0:#00}", sf.GetFileColumnNumber()));
			}

			// OFFSET_UNKNOWN marks a frame without an IL offset, and then nothing is added.
			if (sf.GetILOffset() != StackFrame.OFFSET_UNKNOWN)
			{
				sb.Append(", IL ");
				sb.Append(string.Format("{0:#0000}", sf.GetILOffset()));
			}

			sb.Append(Environment.NewLine);
			return sb.ToString();
		}

		/// <summary>
		/// Fixed-width labels keep the values aligned. Each risky value catches its own exception
		/// and prints the message in its place, so one failure does not stop the report.
		/// </summary>
		public static string SysInfoToString(bool blnIncludeStackTrace = false)
		{
			var sbOutput = new StringBuilder();
			sbOutput.Append("Date and Time:         ");
			sbOutput.Append(DateTime.Now);
			sbOutput.Append(Environment.NewLine);

			sbOutput.Append("Machine Name:          ");
			try { sbOutput.Append(Environment.MachineName); } catch (Exception e) { sbOutput.Append(e.Message); }
			sbOutput.Append(Environment.NewLine);

			sbOutput.Append("IP Address:            ");
			sbOutput.Append(GetCurrentIP());
			sbOutput.Append(Environment.NewLine);

			sbOutput.Append("Current User:          ");
			sbOutput.Append(UserIdentity());
			sbOutput.Append(Environment.NewLine);
			sbOutput.Append(Environment.NewLine);

			sbOutput.Append("Application Domain:    ");
			try { sbOutput.Append(AppDomain.CurrentDomain.FriendlyName); } catch (Exception e) { sbOutput.Append(e.Message); }
			sbOutput.Append(Environment.NewLine);

			sbOutput.Append("Assembly Codebase:     ");
			try { sbOutput.Append(ParentAssembly().CodeBase); } catch (Exception e) { sbOutput.Append(e.Message); }
			sbOutput.Append(Environment.NewLine);

			sbOutput.Append("Assembly Full Name:    ");
			try { sbOutput.Append(ParentAssembly().FullName); } catch (Exception e) { sbOutput.Append(e.Message); }
			sbOutput.Append(Environment.NewLine);

			sbOutput.Append("Assembly Version:      ");
			try { sbOutput.Append(ParentAssembly().GetName().Version); } catch (Exception e) { sbOutput.Append(e.Message); }
			sbOutput.Append(Environment.NewLine);

			sbOutput.Append("Assembly Build Date:   ");
			try { sbOutput.Append(AssemblyBuildDate(ParentAssembly())); } catch (Exception e) { sbOutput.Append(e.Message); }
			sbOutput.Append(Environment.NewLine);
			sbOutput.Append(Environment.NewLine);

			if (blnIncludeStackTrace)
				sbOutput.Append(EnhancedStackTrace());

			return sbOutput.ToString();
		}


		/// <summary>
		/// Recursion places the innermost exception's block first and each outer one after it.
		/// Every level repeats the full system information block.
		/// </summary>
		public static string ExceptionToString(Exception exception)
		{
			var objSB = new StringBuilder();

			// process inner exceptions first
			if (exception.InnerException != null)
			{
				objSB.Append("(Inner Exception)");
				objSB.Append(Environment.NewLine);
				objSB.Append(ExceptionToString(exception.InnerException));
				objSB.Append(Environment.NewLine);
				objSB.Append("(Outer Exception)");
				objSB.Append(Environment.NewLine);
			}

			objSB.Append(SysInfoToString());

			// with the basic info out of the way... now the exception info
			objSB.Append("Exception Source:      ");
			try { objSB.Append(exception.Source); } catch (Exception e) { objSB.Append(e.Message); }
			objSB.Append(Environment.NewLine);

			objSB.Append("Exception Type:        ");
			try { objSB.Append(exception.GetType().FullName); } catch (Exception e) { objSB.Append(e.Message); }
			objSB.Append(Environment.NewLine);

			objSB.Append("Exception Message:     ");
			objSB.Append(exception.Message);
			objSB.Append(Environment.NewLine);

			objSB.Append("Exception Target Site: ");
			try
			{
				if (exception.TargetSite == null)
					objSB.Append("(null)");
				else
					objSB.Append(exception.TargetSite.Name);
			}
			catch (Exception e)
			{
				objSB.Append(e.Message);
			}
			objSB.Append(Environment.NewLine);

			objSB.Append("Thread name:      ");
			objSB.Append(Thread.CurrentThread.Name);
			objSB.Append(Environment.NewLine);
			objSB.Append("Thread id#:      ");
			objSB.Append(Thread.CurrentThread.ManagedThreadId);
			objSB.Append(Environment.NewLine);

			// Uses the exception's own recorded stack, not the stack of the current call.
			try { string strStackTrace = EnhancedStackTrace(exception); objSB.Append(strStackTrace); }
			catch (Exception e) { objSB.Append(e.Message); }
			objSB.Append(Environment.NewLine);

			return objSB.ToString();
		}

		/// <summary>
		/// Falls back to the calling assembly when there is no entry assembly.
		/// </summary>
		private static Assembly ParentAssembly() => Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly();

		/// <summary>
		/// DateTime.MaxValue stands in when the file time can't be read, for example when Location
		/// is empty.
		/// </summary>
		private static DateTime AssemblyFileTime(Assembly objAssembly)
		{
			try
			{
				return File.GetLastWriteTime(objAssembly.Location);
			}
			catch (Exception)
			{
				return DateTime.MaxValue;
			}
		}

		/// <summary>
		/// Decodes the version as days after 1 January 2000 plus Revision × 2 seconds. Build 7300
		/// with revision 21600 gives noon on day 7300. An hour is added if daylight saving is in
		/// effect now, not at build time.
		/// </summary>
		private static DateTime AssemblyBuildDate(Assembly objAssembly, bool blnForceFileDate = false)
		{
			var objVersion = objAssembly.GetName().Version;
			DateTime dtBuildDate;

			if (blnForceFileDate)
				dtBuildDate = AssemblyFileTime(objAssembly);
			else
			{
				// Parsed with the current culture; month and day are both 1, so the field order
				// doesn't change the result.
				DateTime dtTemp = Convert.ToDateTime("01/01/2000");

				dtTemp = dtTemp.AddDays(objVersion.Build);
				dtBuildDate = dtTemp.AddSeconds(objVersion.Revision * 2);

				// daylight savings adjustment
				if (TimeZone.IsDaylightSavingTime(DateTime.Now, TimeZone.CurrentTimeZone.GetDaylightChanges(DateTime.Now.Year)))
					dtBuildDate = dtBuildDate.AddHours(1);

				// Non-short-circuit | evaluates all three tests. A date in the future, build below
				// 730 or revision 0 switches to the file's write time.
				if (dtBuildDate > DateTime.Now | (objVersion.Build < 730) | (objVersion.Revision == 0))
				{
					// Use our alternate (and less accurate)
					// calculation - the file's last write time.
					dtBuildDate = AssemblyFileTime(objAssembly);
				}
			}

			return dtBuildDate;
		}

		private static string UserIdentity()
		{
			string strResult;
			strResult = CurrentWindowsIdentity();
			if (string.IsNullOrEmpty(strResult))
				strResult = CurrentEnvironmentIdentity();
			return strResult;
		}

		private static string CurrentWindowsIdentity()
		{
			try
			{
				return WindowsIdentity.GetCurrent().Name;
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}

		private static string CurrentEnvironmentIdentity()
		{
			try
			{
				return Environment.UserDomainName + "\\" + Environment.UserName;
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}

		private static string GetCurrentIP()
		{
			try
			{
				// Reports only the first address DNS returns for the host. Any failure, including
				// an empty address list, yields 127.0.0.1.
				return Dns.GetHostEntry(Dns.GetHostName()).AddressList[0].ToString();
			}
			catch (Exception)
			{
				return "127.0.0.1";
			}
		}

		/// <summary>
		/// Indentation is one space per nesting level, and every level below 0 starts with a
		/// header. Properties are found by name on the runtime type, so names absent on that type,
		/// and null values, are skipped.
		/// </summary>
		public static void WriteExceptionDetails(Exception exception, StringBuilder builderToFill, int level)
		{
			var indent = new string(' ', level);

			if (level > 0)
			{
				builderToFill.AppendLine(indent + "=== INNER EXCEPTION ===");
			}

			Action<string> appendValue = prop =>
			{
				var property = exception.GetType().GetProperty(prop);
				if (property != null)
				{
					var value = property.GetValue(exception, null);
					if (value != null)
					{
						builderToFill.AppendFormat("{0}{1}: {2}{3}", indent, prop, value.ToString(),
							Environment.NewLine);
					}
				}
			};

			appendValue("Message");
			appendValue("HResult");
			appendValue("HelpLink");
			appendValue("Source");
			appendValue("StackTrace");
			appendValue("TargetSite");
			appendValue("Class");
			appendValue("LineNumber");
			appendValue("Number");
			appendValue("Procedure");
			appendValue("Server");
			appendValue("State");

			foreach (System.Collections.DictionaryEntry de in exception.Data)
			{
				builderToFill.AppendFormat("{0} {1} = {2}{3}", indent, de.Key, de.Value, Environment.NewLine);
			}

			if (exception.InnerException != null)
			{
				// ++level passes level + 1, so the inner exception indents one space deeper.
				WriteExceptionDetails(exception.InnerException, builderToFill, ++level);
			}
		}

		/// <summary>
		/// Starts at level 0, so the outermost exception has no header and no indent.
		/// </summary>
		public static string ToStringDetailed(this Exception exception)
		{
			var builder = new StringBuilder();
			WriteExceptionDetails(exception, builder, 0);
			return builder.ToString();
		}
	}
}
