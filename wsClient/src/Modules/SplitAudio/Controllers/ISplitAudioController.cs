using DrabeTia.Client.Modules.SplitAudio.Models;

namespace DrabeTia.Client.Modules.SplitAudio.Controllers
{
	/// <summary>
	/// Provides an interface to a split audio controller that can split the audio of a file into smaller
	/// chunks and delete additional files as part of typing cleanup as requested.
	/// </summary>
	public interface ISplitAudioController
    {
		/// <summary>
		/// Initialize the controller, making required setup tasks ready for processing
		/// requests to the function calls on this interface. This must be called before usage
		/// of this interface object.
		/// </summary>
		void Initialize();

		/// <summary>
		/// Performs the workload of splitting the file as per passed in parameters.
		/// </summary>
		/// <param name="jobDetails">Job details for specifying split commands.</param>
		void Run(ISplitAudioSplitJobDetails jobDetails);
    }
}
