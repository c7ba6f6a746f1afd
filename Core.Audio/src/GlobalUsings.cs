// Names Core.Audio's files use without declaring them, bound here once for the whole part:
// the logging interfaces are Drabetia.Dictation.Core's (Core.Audio.Logging holds only the implementations),
// so is the assembly source TypeSource finds the pipes and containers in, and
// DrabetiaEncryptionType is the vox header's EncryptionType under the name the pipes use.
global using ILogger = Drabetia.Dictation.Core.Services.Logging.ILogger;
global using ILoggerFactory = Drabetia.Dictation.Core.Services.Logging.ILoggerFactory;
global using LogLevel = Drabetia.Dictation.Core.Services.Logging.LogLevel;
global using IAssemblySource = Drabetia.Dictation.Core.Services.Discovery.IAssemblySource;
global using DrabetiaEncryptionType = Core.Audio.Formats.EncryptionType;
