/*
 * Server reply envelope: status 0 means success; data holds the payload.
 */
using UnityEngine;

namespace Bubbbbles.Net
{
    [System.Serializable]
    public class NetData
    {
        public int status;


        public object data;


    }
}
