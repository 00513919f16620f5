/*
 * Scene-wide owner of the weapon list. It wires each weapon to itself, switches the selected
 * weapon, and on every frame starts an attack while fire is held and the current weapon allows it.
 * It also draws the current weapon's durability bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponController : MonoBehaviour
{
    private static WeaponController _instance;
    /// <summary>
    /// Lazily looks up the scene instance on first access and caches it.
    /// </summary>
    public static WeaponController Instance
    {
        get
        {
            if (_instance == null)
                _instance = FindObjectOfType<WeaponController>();
            return _instance;
        }
    }

    [Header("References")]
    public WeaponTrigger trigger;
    public Animator actionAnimator;
    public Image durabilityBar;

    [Header("Weapons")]
    public Weapon[] weapons;

    public Weapon currentWeapon
    {
        get {
            return weapons[currentWeaponId];
        }
    }

    [Header("Stats")]
    public int currentWeaponId = 0;
    public bool isFire = false;

    void Start()
    {
        for (int i = 0; i < weapons.Length; i++)
        {
            // Must come before SelectWeapon, because Select uses wc.actionAnimator.
            weapons[i].wc = this;
        }
        
        SelectWeapon(currentWeaponId);
    }

    /// <summary>
    /// Selects the first weapon whose itemType matches; if none matches, the selection stays
    /// unchanged.
    /// </summary>
    public void SelectWeapon(ItemType it)
    {
        for (int i = 0; i < weapons.Length; i++)
        {
            if (weapons[i].itemType == it)
            {
                SelectWeapon(i);
                break;
            }
        }
    }

    public void SelectWeapon(int w)
    {
        // The old weapon is deselected before the index changes, so only one weaponObject stays
        // active.
        currentWeapon.Deselect();
        currentWeaponId = w;
        currentWeapon.Select();
    }

    public void SetFire(bool on)
    {
        isFire = on;
        // Release is sent only when fire turns off and the current weapon is selected.
        if (!on && currentWeapon.selected)
            currentWeapon.Release();
    }

    public void UpdateInterface()
    {
        durabilityBar.fillAmount = currentWeapon.durability / currentWeapon.durabilityMax;
    }

    void Update()
    {
        // Checked every frame, so holding fire repeats attacks as soon as canFire returns.
        if (isFire && currentWeapon.selected && currentWeapon.canFire && currentWeapon.CanAction())
        {
            currentWeapon.Action();
        }
    }
}
