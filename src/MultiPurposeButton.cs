/*
 * Runs a configurable event when clicked within 3 units of the player and, if PlayAnim is set,
 * fires a trigger on each listed animator.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class MultiPurposeButton : MonoBehaviour
{
    public bool Interactible;
    public UnityEvent TheEvent;

    [Header("Animations")]
    public bool PlayAnim;
    public Animator[] anims;
    public string[] triggers;

    Transform player;

    
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    private void OnMouseDown()
    {
        if (Vector3.Distance(transform.position, player.position) <= 3)
        {
            TheEvent.Invoke();
            if (PlayAnim)
            {
                Anims();
            }
        }
    }

    void Anims()
    {
        // Animators and trigger names pair by index, so triggers needs at least as many entries as
        // anims.
        for (int i = 0; i < anims.Length; i++)
        {
            anims[i].SetTrigger(triggers[i]);
        }
    }
}
