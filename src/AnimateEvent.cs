/*
 * Turns calls to Attack, Dead, AnimateFinish and AnimateSpecial into one-shot callbacks: each
 * method invokes its matching delegate if one is set, then clears it.
 */
using UnityEngine;

public class AnimateEvent : MonoBehaviour {
    [HideInInspector]
    public bool Attacked;
    public delegate void VoidDelegate();
    public VoidDelegate onAttack;
    public VoidDelegate onDead;
    public VoidDelegate onAnimateFinish;
    public VoidDelegate onAnimateSpecial;

	public void Attack()
    {      
        
        // Set even when no handler is registered, and nothing here resets it.
        Attacked = true;        
        if (onAttack != null)
        {
            onAttack();
            // Clearing after the call means a handler runs at most once per assignment and must be
            // set again for the next attack.
            onAttack = null;
        }
    }
    public void Dead()
    {
        if (onDead != null)
        {
            onDead();
            onDead = null;
        }
        // Dead also completes a pending finish handler, which runs after the death handler.
        if (onAnimateFinish != null)
        {
            onAnimateFinish();
            onAnimateFinish = null;
        }
            
    }
    public void AnimateFinish()
    {
        if (onAnimateFinish != null)
        {
            onAnimateFinish();
            onAnimateFinish = null;
        }
    }
    public void AnimateSpecial()
    {
        if (onAnimateSpecial != null)
        {
            onAnimateSpecial();
            onAnimateSpecial = null;
        }
    }
}
