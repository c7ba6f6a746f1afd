/*
 * Maps a request type to its numeric context, or hands out ever-increasing unique contexts.
 */
using Drabetia.Client.Requests.Enums;

namespace Drabetia.Client.Requests
{
    internal class ContextGenerator
    {
        static int lastUniqueContext = 257;
    
        public static int GenerateContext(RequestType type, bool unique = false)
        {
            if (!unique)
            { 
                return (int)type;
            }
            // The first unique call returns 258, the next 259, and so on.
            lastUniqueContext++;
            return lastUniqueContext;
        }
    }
}
