using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Drabetia.Dictation.Client.Client2;
using Drabetia.Dictation.Core.Dynamic;
using Drabetia.Dictation.Core.IO.ResourceManagment.Buffer;

namespace Drabetia.Dictation.Client.Scripts
{
	/// <summary>
	/// The typist's scripts, one per program event, kept in Scripts.xml in the typist's folder as
	/// &lt;Scripts&gt;&lt;Script Event="4" Language="C#" Timeout="30" Run="True"&gt;text&lt;/Script&gt;...
	/// A script is C# (or VB) source compiled by the core's .NET compilers; its public static Main
	/// method runs on its event, given the objects it names among its parameters: the typist
	/// (clsWsiTypist), the job (clswsiTypistCurrentJob) and this engine (for file transfers).
	/// </summary>
	public class clsWsiScripts
	{
		public delegate void UploadFileEventHandler(object sFilePathName, object bDeleteFile);
		public delegate void DownloadFileEventHandler(object sSourceFileName, object sDestinationFileName);

		/// <summary>
		/// A script asks for a file to be uploaded ("attach:" before the name adds it to the job).
		/// </summary>
		public event UploadFileEventHandler UploadFile;

		/// <summary>
		/// A script asks for a file to be downloaded from the server.
		/// </summary>
		public event DownloadFileEventHandler DownloadFile;

		public const string ScriptsFileName = "Scripts.xml";

		private readonly List<clsWsiScript> scripts = new List<clsWsiScript>();
		private readonly Dictionary<string, Assembly> compiledScripts = new Dictionary<string, Assembly>();
		private string scriptPath = string.Empty;
		private bool scriptVisible;
		private EditForm editor;

		public clsWsiScripts(TypistSettings typistSettings)
		{
			ScriptTypistInfo = typistSettings;
		}

		public int ScriptType { get; set; }

		/// <summary>
		/// Whether a failing script is reported to the user; it is logged either way.
		/// </summary>
		public bool DisplayErrorMsgs { get; set; }

		/// <summary>
		/// Whether scripts may show windows of their own.
		/// </summary>
		public bool ScriptUserInterface { get; set; }

		/// <summary>
		/// The window the script editor opens over.
		/// </summary>
		public int ParentHandle { get; set; }

		public TypistSettings ScriptTypistInfo { get; set; }

		public clswsiTypistCurrentJob ScriptTypistJobInfo { get; set; }

		/// <summary>
		/// The user's language, for the editor's captions.
		/// </summary>
		public string Language
		{
			get { return Global.glb_strLanguage; }
			set { Global.glb_strLanguage = value; }
		}

		/// <summary>
		/// The typist's folder; setting it reads the scripts from its Scripts.xml.
		/// </summary>
		public string ScriptPath
		{
			get
			{
				return scriptPath;
			}
			set
			{
				scriptPath = value ?? string.Empty;
				LoadScripts();
			}
		}

		/// <summary>
		/// Setting it shows the script editor (hiding it closes the editor).
		/// </summary>
		public bool ScriptVisible
		{
			get
			{
				return scriptVisible;
			}
			set
			{
				scriptVisible = value;
				if (value)
				{
					editor = EditForm.DefInstance;
					editor.Scripts = this;
					editor.Show(ParentHandle == 0 ? null : Control.FromHandle(new IntPtr(ParentHandle)));
					editor.Activate();
				}
				else if (editor != null && !editor.IsDisposed)
				{
					editor.Close();
				}
			}
		}

		/// <summary>
		/// Whether the event has a script that is set to run.
		/// </summary>
		public bool GetScriptrunnable(int eventNumber)
		{
			var script = GetScript(eventNumber);
			return script != null && script.m_blnRunScript && script.m_strScriptText.Trim().Length > 0;
		}

		/// <summary>
		/// Runs the event's script if it is set to run.
		/// </summary>
		public void RunScript(int eventNumber)
		{
			if (GetScriptrunnable(eventNumber))
			{
				Run(GetScript(eventNumber));
			}
		}

		/// <summary>
		/// For scripts: upload the file, deleting it afterwards when bDeleteFile is "1".
		/// </summary>
		public void Upload(object sFilePathName, object bDeleteFile)
		{
			UploadFile?.Invoke(sFilePathName, bDeleteFile);
		}

		/// <summary>
		/// For scripts: download a file of the server to the given file.
		/// </summary>
		public void Download(object sSourceFileName, object sDestinationFileName)
		{
			DownloadFile?.Invoke(sSourceFileName, sDestinationFileName);
		}

		#region Scripts.xml
		internal IList<clsWsiScript> Scripts
		{
			get { return scripts; }
		}

		internal clsWsiScript GetScript(int eventNumber)
		{
			return scripts.FirstOrDefault(script => script.m_lngScriptEventNumber == eventNumber);
		}

		/// <summary>
		/// Puts the script in place of the event's script, or adds it.
		/// </summary>
		internal void SetScript(clsWsiScript script)
		{
			scripts.RemoveAll(existing => existing.m_lngScriptEventNumber == script.m_lngScriptEventNumber);
			scripts.Add(script);
		}

		private void LoadScripts()
		{
			scripts.Clear();
			string file = Path.Combine(scriptPath, ScriptsFileName);
			if (scriptPath.Length == 0 || !File.Exists(file))
			{
				return;
			}
			try
			{
				foreach (var element in XDocument.Load(file).Root.Elements("Script"))
				{
					scripts.Add(new clsWsiScript
					{
						m_lngScriptEventNumber = (int?)element.Attribute("Event") ?? 0,
						m_strScriptLanguage = (string)element.Attribute("Language") ?? "C#",
						m_lngScriptTimeout = (int?)element.Attribute("Timeout") ?? 0,
						m_blnRunScript = (bool?)element.Attribute("Run") ?? false,
						m_strScriptText = element.Value
					});
				}
			}
			catch (Exception e)
			{
				ReportError("Scripts could not be read from " + file + ": " + e.Message);
			}
		}

		/// <summary>
		/// Writes the scripts back to Scripts.xml.
		/// </summary>
		internal void SaveScripts()
		{
			new XElement("Scripts", scripts.OrderBy(script => script.m_lngScriptEventNumber).Select(script => new XElement("Script",
				new XAttribute("Event", script.m_lngScriptEventNumber),
				new XAttribute("Language", script.m_strScriptLanguage),
				new XAttribute("Timeout", script.m_lngScriptTimeout),
				new XAttribute("Run", script.m_blnRunScript),
				new XCData(script.m_strScriptText)))).Save(Path.Combine(scriptPath, ScriptsFileName));
		}
		#endregion

		#region Running
		/// <summary>
		/// Compiles and runs the script, giving up after its timeout (seconds, 0 for none).
		/// Returns whether it ran to the end; a failure is reported.
		/// </summary>
		internal bool Run(clsWsiScript script)
		{
			try
			{
				MethodInfo main = Compile(script);
				var arguments = main.GetParameters().Select(parameter => Argument(parameter.ParameterType)).ToArray();
				Exception failure = null;
				var thread = new Thread(() =>
				{
					try
					{
						main.Invoke(null, arguments);
					}
					catch (TargetInvocationException e)
					{
						failure = e.InnerException;
					}
				});
				thread.SetApartmentState(ApartmentState.STA);
				thread.IsBackground = true;
				thread.Start();
				if (!thread.Join(script.m_lngScriptTimeout > 0 ? script.m_lngScriptTimeout * 1000 : Timeout.Infinite))
				{
					thread.Abort();
					throw new TimeoutException("The script did not finish within " + script.m_lngScriptTimeout + " seconds.");
				}
				if (failure != null)
				{
					throw failure;
				}
				return true;
			}
			catch (Exception e)
			{
				ReportError("Script for event " + script.m_lngScriptEventNumber + " failed: " + e.Message);
				return false;
			}
		}

		private object Argument(Type parameterType)
		{
			if (parameterType == typeof(clsWsiTypist))
			{
				return new clsWsiTypist(ScriptTypistInfo);
			}
			if (parameterType == typeof(clswsiTypistCurrentJob))
			{
				return ScriptTypistJobInfo;
			}
			if (parameterType == typeof(clsWsiScripts))
			{
				return this;
			}
			throw new InvalidOperationException("Main may only take clsWsiTypist, clswsiTypistCurrentJob and clsWsiScripts.");
		}

		/// <summary>
		/// The script's Main, compiled once for each script text. The script's source gets the
		/// script objects' assemblies as references through a compiler parameters header.
		/// </summary>
		private MethodInfo Compile(clsWsiScript script)
		{
			string extension = script.m_strScriptLanguage.StartsWith("VB", StringComparison.OrdinalIgnoreCase) ? ".vb" : ".cs";
			string key = extension + script.m_strScriptText;
			Assembly assembly;
			if (!compiledScripts.TryGetValue(key, out assembly))
			{
				var compiler = DotNetCompiler.GetCompiler(extension);
				compiler.AddSourceCode(Source(ReferencesHeader(extension)));
				compiler.AddSourceCode(Source(script.m_strScriptText));
				CompilerResults results = compiler.CompileSourceCode();
				if (results.Errors.HasErrors)
				{
					throw new InvalidOperationException(string.Join(Environment.NewLine,
						results.Errors.Cast<CompilerError>().Where(error => !error.IsWarning).Select(error => "Line " + error.Line + ": " + error.ErrorText)));
				}
				assembly = results.CompiledAssembly;
				compiledScripts[key] = assembly;
			}
			var main = assembly.GetTypes().SelectMany(type => type.GetMethods(BindingFlags.Public | BindingFlags.Static)).FirstOrDefault(method => method.Name == "Main");
			if (main == null)
			{
				throw new InvalidOperationException("The script has no public static Main method.");
			}
			return main;
		}

		private static string ReferencesHeader(string extension)
		{
			var references = new[] { typeof(Form), typeof(Uri), typeof(clsWsiScripts), typeof(clswsiTypistCurrentJob) }
				.Select(type => new XElement("string", type.Assembly.Location));
			string header = new XElement("CodeDomHeader", new XElement("AssemblyReferences", references)).ToString(SaveOptions.DisableFormatting);
			return (extension == ".vb" ? "' " : "// ") + "#if COMPILER_PARAMETERS " + header + " #endif";
		}

		private static ByteBinaryResource Source(string text)
		{
			var resource = new ByteBinaryResource();
			resource.SetString(text, Encoding.UTF8);
			return resource;
		}

		private void ReportError(string message)
		{
			DrabeTia.Libraries.Diagnostics.Logger.Error(message);
			if (DisplayErrorMsgs)
			{
				MessageBox.Show(message, "Drabetia Scripts", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
		#endregion
	}
}
