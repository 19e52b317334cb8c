/*
 * Wraps a resource manager so callers can look up localized strings by key without handling lookup
 * exceptions.
 */
using System;
using System.Resources;
using System.Text;

namespace ValroVo
{
    public class StringHandler
    {
        private ResourceManager resManager;
        public StringHandler(ResourceManager resManagerIn)
        {
            resManager = resManagerIn;
        }

        public string GetString(string sID)
        {
            string sRet = "unknown";
            try 
            {
                sRet = resManager.GetString(sID);
            }
            catch (Exception)
            {
                // An exception gives "Unknown" instead of being thrown; a missing key returns null
                // from ResourceManager.
                sRet = "Unknown";
            }
            return sRet;
        }


    }
}
