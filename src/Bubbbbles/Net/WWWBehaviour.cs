using System;
using System.Collections;
using UnityEngine;

namespace Bubbbbles.Net
{
    /// <summary>
    /// Waits on the given object for one request, hands the finished WWW to the callback once and
    /// removes itself.
    /// </summary>
    public class WWWBehaviour : MonoBehaviour
    {
        public static void Post(GameObject host, WWW www, Action<WWW> callback)
        {
            WWWBehaviour behaviour = host.AddComponent<WWWBehaviour>();
            behaviour.StartCoroutine(behaviour.Wait(www, callback));
        }

        IEnumerator Wait(WWW www, Action<WWW> callback)
        {
            yield return www;
            callback(www);
            Destroy(this);
        }
    }
}
