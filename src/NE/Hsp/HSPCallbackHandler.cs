/*
 * Maps integer handles to callback objects in one static table, so a callback can be passed to
 * native code as a number and looked up again later.
 */
using System.Collections.Generic;

namespace NE.Hsp {
    public class HSPCallbackHandler
    {
        private static int handle = 0;
        private static Dictionary<int, object> callbackDic = new Dictionary<int, object>();

        public static int RegisterCallback(object callback)
        {
            if (callback != null)
            {
                callbackDic.Add(handle, callback);
                // Returns the handle just used, then increments it: the first registration gets 0
                // and the next gets 1.
                return handle++;
            }
            else
            {
                // A null callback is never stored and gets -1.
                return -1;
            }
        }

        public static object GetCallback(int handle)
        {
            if (callbackDic.ContainsKey(handle))
            {
                return callbackDic[handle];
            }
            else
            {
                // Unknown or already removed handles yield null rather than throwing.
                return null;
            }
        }

        public static void UnregisterCallback(int handle)
        {
            if (callbackDic.ContainsKey(handle))
            {
                callbackDic.Remove(handle);
            }
        }
    }

    
}
