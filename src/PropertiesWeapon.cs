/*
 * Models one gun as a state machine over StateGun that drives firing, reloading and sounds from
 * two ammo counts: rounds in the clip and rounds in reserve. Shot fires only in the ready state
 * and then starts a between-shots timer, which ends in ready, in a reload or in empty. The reload
 * coroutine waits the reload time, then GunReloadAmmo moves reserve rounds into the clip through
 * SetAmmoInCage. Disabling the object saves the state and parks it as busy, and enabling restores
 * it and rechecks the clip. OnChange is raised after most count changes so listeners can refresh.
 */
using UnityEngine;
using System.Collections;

public class PropertiesWeapon : MonoBehaviour
{
public AudioClip AC_Shot;
public AudioClip AC_Reload;
public AudioClip AC_Empty;
public WeaponsKinds Type;
public WeapDatN Data;
[HideInInspector]public WeaponInfo Info;
[HideInInspector]public WeaponsSubTypes SubType;
[HideInInspector]public int CurrentCountAmmoInCage;
[HideInInspector]public int CountAmmo;
public bool EnableAudio;
public bool UnlimitAmmo;
public GameObject ViewEffect;
public enum StateGun
{
busy, ready, reload, betweenshots, empty
}
private YieldInstruction betweenShotsWait;
private YieldInstruction reloadWait;
private bool isInit;
/// <summary>
/// Delays the reload sound until at least the next frame.
/// </summary>
private YieldInstruction shortWait = new WaitForSeconds(0.0001f);
private StateGun state;
private StateGun prevState;
private Coroutine curAction;
public event System.Action<PropertiesWeapon> OnChange;
public event System.Action ReloadAmmoAction;

public bool SetUnlimitAmmo
{
set
	{
        UnlimitAmmo = value;
        if (OnChange != null)OnChange(this);
    }
}
/// <summary>
/// Reading this property fires the gun. In ready it shows the effect, plays the shot, spends one
/// clip round and starts the between-shots timer. In empty it rechecks the counts, which can start
/// a reload instead of playing the empty click.
/// </summary>
private bool FireIfReady
{
get
	{
        if (state == StateGun.ready)
        {
            ViewEffect.SetActive(true);
            PlayAudio(AC_Shot);
            CurrentCountAmmoInCage--;
            if (OnChange != null)OnChange(this);
            StartCoroutine("TimeToBetweenShot");
            return true;
        }
        else if (state == StateGun.empty)
        {
            CheckIsEmpty();            
            if (state == StateGun.empty) PlayAudio(AC_Empty);
        }
        return false;
    }
}
public bool Shot
{
get { return FireIfReady; }
}
public bool FullAmmo
{
get
	{
        return CountAmmo == Info.MaxCountAmmo || UnlimitAmmo;       
    }
}
public bool IsActive
{
get
	{
        return state == StateGun.busy;
    }
}
public void DeactivePW()
{
if(state != StateGun.busy) gameObject.SetActive(false);
}
public void ActivePW()
{
if(state == StateGun.busy) gameObject.SetActive(true);
}
void Awake()
{
Init();
}
void OnDisable()
{
        // The saved state lets OnEnable resume. Busy makes GunReloadAmmo return early while the
        // object is off.
        prevState = state;
        state = StateGun.busy;
    Data.AS.Stop();
    // This cancels any pending reload or between-shots wait, which is why OnEnable calls
    // CheckIsEmpty again.
    StopAllCoroutines();
}
void CheckIsEmpty()
{
       if (IsEmptyCage)
        {
            if (!IsEmpty)
            {
                curAction = StartCoroutine(ReloadAmmo());
            }
            else
            {
                state = StateGun.empty;
            }
        }
        else
        {
            state = StateGun.ready;      
        }
}
void OnEnable()
{
       state = prevState;
        CheckIsEmpty();
}
public void Init()
{
    // The state stays busy unless the component is active and enabled. Because prevState is ready,
    // the first OnEnable starts from ready.
    if (isInit) return;
    Info = StaticDataObjects.Weapons.GetInfo((int)Type);
    SubType = (WeaponsSubTypes)Info.Type;
    
    prevState = StateGun.ready;
    state = StateGun.busy;
    if(isActiveAndEnabled)
    {
    prevState = StateGun.ready;
    state = StateGun.ready;
    }

    betweenShotsWait = new WaitForSeconds(Info.BetweenShots);
    reloadWait = new WaitForSeconds(Info.ReloadTime);
    isInit = true;
}
public void Init(int ammo)
{
        Init();
        // For example, ammo 50 with MaxCountAmmo 40 and a clip size of 10 gives 40, and then a
        // clip of 10 with a reserve of 30.
        CountAmmo = Mathf.Clamp(ammo,0,Info.MaxCountAmmo);
        SetAmmoInCage();
        if (OnChange != null)OnChange(this);
}
public int ChangeCountAmmo
{
get
{
return CountAmmo;
}
set
	{
        if (value < 0) value = 0;
        else if (value > Info.MaxCountAmmo) value = Info.MaxCountAmmo;
        CountAmmo = value;
                if (state == StateGun.busy)
                {
                    GunReloadAmmo();
                }
                else if (!IsEmpty && state == StateGun.empty)
                {
                    curAction = StartCoroutine(ReloadAmmo());
                }
        if (OnChange != null)OnChange(this);
    }
}
public int CurCountAmmoInCage
{
get
{
return CurrentCountAmmoInCage;
}
private set
	{
        CurrentCountAmmoInCage = value;
        if (CurrentCountAmmoInCage < 0) CurrentCountAmmoInCage = 0;
        else if(CurrentCountAmmoInCage > Info.MaxCountAmmoInCage) CurrentCountAmmoInCage = Info.MaxCountAmmoInCage;
        if (OnChange != null)OnChange(this);
    }
}
public int OverAllAmmo 
{
get
	{
        return CountAmmo + CurrentCountAmmoInCage;
    }
}
public bool IsEmpty
{
get
	{
        return CountAmmo <= 0 && !UnlimitAmmo;
    }
}
public bool IsEmptyCage
{
get
	{
        return CurrentCountAmmoInCage <= 0;
    }
}
public bool IsReloading
{
get
	{
        return state == StateGun.reload;
    }
}
void PlayAudio(AudioClip ac)
{
       if (EnableAudio)
        {
            Data.AS.Stop();
            Data.AS.clip = ac;
            Data.AS.Play();
        }
}
void SetAmmoInCage()
{
    
        // With unlimited ammo the clip is refilled and the reserve is left untouched.
        if (UnlimitAmmo)
        {
            CurrentCountAmmoInCage = Info.MaxCountAmmoInCage;
        }
        else
        {
            // For example, a reserve of 7 with a clip size of 10 loads 7 into the clip and leaves
            // a reserve of 0.
            if (CountAmmo < Info.MaxCountAmmoInCage) CurrentCountAmmoInCage = CountAmmo;
            else CurrentCountAmmoInCage = Info.MaxCountAmmoInCage;
            CountAmmo -= CurrentCountAmmoInCage;
        }
}
public void GunReloadAmmo()
{
    if (state == StateGun.busy) return;
    SetAmmoInCage();

    // A clip that is still zero after loading means there was no reserve. If rounds were loaded,
    // any pending reload coroutine is stopped so it cannot load a second time.
    if (CurrentCountAmmoInCage == 0)
    {
        state = StateGun.empty;
    }
    else
    {
        state = StateGun.ready;
        if(curAction != null)StopCoroutine(curAction);
    }

    if (OnChange != null)OnChange(this);
}
IEnumerator ReloadAmmo()
{
// The reload state makes Shot return false until GunReloadAmmo sets ready.
state = StateGun.reload;
yield return shortWait;
PlayAudio(AC_Reload);
if (ReloadAmmoAction != null)ReloadAmmoAction();
yield return reloadWait;
GunReloadAmmo();
}
IEnumerator TimeToBetweenShot()
{
state = StateGun.betweenshots;
yield return betweenShotsWait;
// After the delay, an empty clip starts a reload if reserve remains, otherwise the gun becomes
// empty.
if (IsEmptyCage)
{
if (IsEmpty) state = StateGun.empty;
else curAction = StartCoroutine(ReloadAmmo());
}
else
{
state = StateGun.ready;
}
}
}
