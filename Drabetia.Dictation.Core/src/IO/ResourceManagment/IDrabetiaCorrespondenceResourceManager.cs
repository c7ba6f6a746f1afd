/*
 * A correspondence is a binary resource that also exposes two resource groups, one for media and
 * one for meta.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using Drabetia.Dictation.Core.Services.Logging;

namespace Drabetia.Dictation.Core.IO.ResourceManagment
{
	public interface IDrabetiaCorrespondenceResourceManager : IBinaryResource
    {
		IResourceGroup Media { get; }

		IResourceGroup Meta { get; }
	}
}
