/*
 * Base weapon driven by WeaponController. Action runs one attack as a coroutine: it calls OnAction
 * for the hit result, wears durability on success, plays a sound, triggers the animation, then
 * blocks further attacks for actionTime seconds. Subclasses override OnAction, CanAction, Release,
 * AfterAction and PlayActionSound.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
public class Weapon : MonoBehaviour
{
    [Header("Объект оружия")]
    public GameObject weaponObject;

    /// <summary>
    /// Set by WeaponController.Start; Select and TheAction use it, so they need that wiring first.
    /// </summary>
    [HideInInspector]
    public WeaponController wc;
    private float actionTimer = 0f;

    [Header("Статы оружия")]
    public string weaponName;
    public ItemType itemType;
    public float baseDamage;
    public float damageCoefA;
    public float damageCoefW;
    public float damageCoefS;
    [HideInInspector]
    public float damage;
    public bool selected = false;
    protected bool successfulAttack = false;

    [Header("Звуки")]
    public AudioClip soundAction;
    public AudioClip soundMiss;
    protected AudioSource sound;

    [Header("Анимация")]
    public string selectTrigger = "select";
    public float actionTime = 1f;
    public bool actionDone = true;

    public enum WeaponType { Melee, Gun };

    public float durability = 1f;
    public float durabilityDif = 0.05f;
    public float durabilityMax = 1f;
    public float energyCost = 10f;
    public float attackDistance = 100f;
    public bool canFire = true;

    // Use this for initialization
    void Start()
    {
        sound = GetComponent<AudioSource>();
    }

    public virtual void Select()
    {
        selected = true;
        weaponObject.SetActive(true);
        wc.actionAnimator.SetTrigger(selectTrigger);
    }

    public virtual void Deselect()
    {
        selected = false;
        weaponObject.SetActive(false);
    }

    public void Action()
    {
        StartCoroutine(TheAction());
    }

    public virtual void Release()
    {

    }

    public virtual bool CanAction()
    {
        return true;
    }

    public virtual bool OnAction()
    {
        return false;
    }

    public virtual void AfterAction()
    {

    }

    /// <summary>
    /// Only successful attacks wear the weapon. With the defaults 1 and 0.05, it breaks after
    /// roughly 20 hits.
    /// </summary>
    public virtual void BreakWeapon()
    {
        if (successfulAttack)
        {
            durability -= durabilityDif;
            if (durability <= 0)
            {
                // weapon is broken
                durability = durabilityMax;

                InventoryBackpack.Instance.RemoveItem(itemType);
                LootJournal.Instance.AddText(itemType.ToString() + " is broken", ItemsSetup.Instance.itemsDictionary[itemType].inventoryItemSprite);
                // Switches to the Knife only if the broken type is still equipped and no copy of
                // it remains in the backpack.
                if ((WeaponController.Instance.currentWeapon.itemType == itemType) && !InventoryBackpack.Instance.itemsDictionary.ContainsKey(itemType))
                {
                    WeaponController.Instance.SelectWeapon(ItemType.Knife);
                }
            }
            wc.UpdateInterface();
        }
    }

    protected virtual void PlayActionSound()
    {
        if (soundAction != null)
        {
            sound.clip = soundAction;
            sound.Play();
        }
    }

    // Coroutine
    IEnumerator TheAction()
    {
        canFire = false; //to make sure that there is only one attack until the end of animation

        // The result is stored first because BreakWeapon and PlayActionSound both read
        // successfulAttack.
        successfulAttack = OnAction();
        BreakWeapon(); // reducing the durablity of weapon
        PlayActionSound(); //playing the sound

        wc.actionAnimator.SetTrigger("action");
        yield return new WaitForSeconds(actionTime);

        canFire = true;
        // AfterAction runs only after canFire is back on, once the actionTime wait has finished.
        AfterAction();
    }
}
