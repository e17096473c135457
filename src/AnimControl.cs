/*
 * Drives the player's animator from ground and movement state each frame and runs a melee attack
 * cooldown that a slider shows. It reads GroundCheck.isGrounded and the two FirstPersonMovement
 * input axes, and ItemSource reads attackCooldown to decide whether a click can hit.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimControl : MonoBehaviour
{
    public Animator Anim;
    public GroundCheck GC;
    public FirstPersonMovement FP;
    public float attackCooldown;

    public Slider slider;
    
    // Start is called before the first frame update
    void Start()
    {
        GC = GetComponentInChildren<GroundCheck>();
        Anim = GetComponentInChildren<Animator>();
        FP = GetComponent<FirstPersonMovement>();
        slider.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (!GC.isGrounded)
        {
            Anim.SetBool("IsFalling", true);
        }
        else
        {
            Anim.SetBool("IsFalling", false);
        }

        // A dead zone of 0.01 on either side treats tiny axis values as no input.
        if (FP.inputX > 0.01 || FP.inputX < -0.01)
        {
            Anim.SetBool("IsRunning", true);
        }
        else
        {
            Anim.SetBool("IsRunning", false);
        }

        // Only sets, so either axis keeps the player running.
        if (FP.inputY > 0.01 || FP.inputY < -0.01)
        {
            Anim.SetBool("IsRunning", true);
        }

        // An attack needs the cooldown at or below zero; each attack restarts it at 0.6 seconds,
        // and frame time counts it down below.
        if (Input.GetMouseButtonDown(0) && attackCooldown <= 0)
        {
            Anim.SetTrigger("Attack");
            attackCooldown = 0.6f;
            slider.gameObject.SetActive(true);

        }
        if (attackCooldown > 0)
        {
            attackCooldown -= Time.deltaTime;
            slider.value = attackCooldown;
        }
        else if (attackCooldown <= 0)
        {
            slider.gameObject.SetActive(false);
        }
    }
}
