/*
 * Melee version of Weapon: each attack damages every ResourceContainer currently inside the
 * controller's WeaponTrigger. The sound it plays depends on whether anything was hit.
 */
using UnityEngine;

public class MeleeWeapon : Weapon
{
    public override void Select()
    {
        base.Select();
    }

    public override bool OnAction()
    {
        base.OnAction();
        WeaponTrigger weaponTrigger = wc.trigger;
        bool missed = true;
        for (int i = 0; i < weaponTrigger.objects.Count; i++)
        {
            ResourceContainer target = weaponTrigger.objects[i];
            float damageA = baseDamage * damageCoefA;
            float damageW = baseDamage * damageCoefW;
            float damageS = baseDamage * damageCoefS;
            // Each damage channel is reduced by the target's matching armor. For example,
            // baseDamage 10 with coefficients 0.5/0.3/0.2 against armor 0.2/0/0.5 gives 0.8*5 +
            // 1*3 + 0.5*2 = 8.
            float hitDamage = (1f - target.armorA) * damageA + (1f - target.armorW) * damageW + (1f - target.armorS) * damageS;
            bool destroyed = target.Hit(hitDamage);
            if (destroyed)
            {
                // Destroyed targets leave the trigger list, and i steps back so the element that
                // shifted into slot i is not skipped.
                weaponTrigger.objects.RemoveAt(i);
                i--;
            }
            // Any target in range counts as a hit, including one destroyed by this swing.
            missed = false;
        }
        return !missed;
    }

    public override void AfterAction()
    {
        base.AfterAction();
    }

    public override bool CanAction()
    {
        return base.CanAction();
    }

    public override void Release()
    {
        base.Release();
    }

    protected override void PlayActionSound()
    {
        // successfulAttack holds this attack's OnAction result, because TheAction stores it before
        // calling PlayActionSound.
        if (successfulAttack)
        {
            if (soundAction != null)
            {
                sound.clip = soundAction;
                sound.Play();
            }
        }
        else if (soundMiss != null)
        {
            sound.clip = soundMiss;
            sound.Play();
        }
    }
}
