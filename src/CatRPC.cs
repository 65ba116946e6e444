/*
 * Photon bridge for one cat: the public methods send RPCs by name, and the matching PunRPC
 * handlers call into the local CatController. The material RPC reaches all clients through the
 * server, including the sender. Meow and high five go to other clients only, since InputScreen
 * already plays them locally.
 */
using UnityEngine;

public class CatRPC : bl_PhotonHelper
{
    private CatController m_CatController;

    private void Awake()
    {
        m_CatController = GetComponent<CatController>();
    }

    public void SetCatMaterial()
    {
        photonView.RPC("PunSetCatMaterial", PhotonTargets.AllViaServer);
    }

    public void PlayHighFiveAnimation()
    {
        photonView.RPC("PunHighFive", PhotonTargets.Others);
    }

    public void PlayMeowAnimation()
    {
        photonView.RPC("PunMeow", PhotonTargets.Others);
    }

    [PunRPC]
    void PunSetCatMaterial()
    {
        m_CatController.SetMaterial();
    }

    [PunRPC]
    void PunHighFive()
    {
        m_CatController.PlayHighFiveAnimation();
    }

    [PunRPC]
    void PunMeow()
    {
        m_CatController.PlayMeowAnimation();
    }
}
