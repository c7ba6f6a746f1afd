/*
 * Maps a source model into a given destination and returns the result.
 */
namespace Drabetia.Dictation.Client.Core.Modules.Configuration
{
    public interface IMapping<TSourceModel, TDestinationModel>
    {
        TDestinationModel Execute(TSourceModel source, TDestinationModel destination);
    }
}
