// Stand-in for Photon's networking (PhotonView, PunRPC, PhotonTargets, bl_PhotonHelper). Photon is
// a service: here every client's copy of a view lives in this one process, and an RPC reaches the
// [PunRPC] method on every view with the same viewID.
using System;
using System.Reflection;
using UnityEngine;

[AttributeUsage(AttributeTargets.Method)]
public sealed class PunRPC : Attribute { }

public enum PhotonTargets { Others, AllViaServer }

public class PhotonView : MonoBehaviour
{
    public int viewID;

    /// <summary>Others leaves out this view; AllViaServer includes it.</summary>
    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        foreach (GameObject go in GameObject.all.ToArray())
            foreach (PhotonView view in go.GetComponents<PhotonView>())
            {
                if (view.viewID != viewID || (target == PhotonTargets.Others && view == this)) continue;
                foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
                {
                    MethodInfo m = EngineHost.FindMethod(script.GetType(), methodName);
                    if (m != null && m.IsDefined(typeof(PunRPC))) m.Invoke(script, parameters);
                }
            }
    }
}

public class bl_PhotonHelper : MonoBehaviour
{
    public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
}
