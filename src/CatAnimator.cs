using System.Collections;
using UnityEngine;

/// <summary>
/// Named access to the cat's Animator parameters. An emote or the ATM stops the cat; movement
/// comes back once that action's time has passed.
/// </summary>
public class CatAnimator : MonoBehaviour
{
    [SerializeField] private float m_WithdrawCashTime;
    [SerializeField] private float m_MeowTime;
    [SerializeField] private float m_HighFiveTime;

    private Animator m_Animator;

    private void Awake()
    {
        m_Animator = GetComponent<Animator>();
    }

    public float MoveForward
    {
        get { return m_Animator.GetFloat("MoveForward"); }
        set { m_Animator.SetFloat("MoveForward", value); }
    }

    public float MoveSpeedMultiplier
    {
        get { return m_Animator.GetFloat("MoveSpeedMultiplier"); }
        set { m_Animator.SetFloat("MoveSpeedMultiplier", value); }
    }

    public bool Jump
    {
        get { return m_Animator.GetBool("Jump"); }
        set { m_Animator.SetBool("Jump", value); }
    }

    public bool ScratchCarpet
    {
        get { return m_Animator.GetBool("ScratchCarpet"); }
        set { m_Animator.SetBool("ScratchCarpet", value); }
    }

    public void WithdrawCash()
    {
        m_Animator.SetTrigger("WithdrawCash");
        StartCoroutine(WaitAndMove(m_WithdrawCashTime));
    }

    public void Meow()
    {
        m_Animator.SetTrigger("Meow");
        StartCoroutine(WaitAndMove(m_MeowTime));
    }

    public void HighFive()
    {
        m_Animator.SetTrigger("HighFive");
        StartCoroutine(WaitAndMove(m_HighFiveTime));
    }

    IEnumerator WaitAndMove(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        GetComponent<CatController>().canMove = true;
    }
}
