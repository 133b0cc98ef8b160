using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;


/// <summary>
/// Keeps the garage display car in step with one CarProfile, and writes pending customise choices
/// back into that profile.
/// </summary>
public class GarageDisplayCarBinding : MonoBehaviour
{
	private CarProfile profile;

	public CarAssemblyControl ࣀ { get { return GetComponent<CarAssemblyControl>(); } }

    private void Awake()
    {
        CustomizeOrderRecoder.delegateOnNewColorUpdate += OnNewColorUpdate;

        CustomizeOrderRecoder.delegateOnNewDecalUpdate += OnNewDecalUpdate;

        CustomizeOrderRecoder.delegateOnNewLicenseUpdate += OnNewLicenseTextUpdate;
    }

    public void BindTo(CarProfile carProfile)
    {
        // Only one binding is allowed; a second call is logged and ignored so handlers are never
        // added twice.
        if (profile != null)
        {
            Debug.LogError("There's profile been binded!!");
            return;
        }

        profile = carProfile;

        carProfile.delegateOnColorUpdate += ࣀ.SetBodyColor;
        
        carProfile.delegateOnAssemblyLevelUpdate += OnLevelChanged;
        
        carProfile.delegateOnDecalUpdate += OnDecalChanged;

        carProfile.delegateOnLicenseUpdate += ࣀ.SetPlateText;
    }

    /// <summary>
    /// The profile must have been bound before destroy, or the unsubscribe dereferences null.
    /// </summary>
    private void OnDestroy()
    {
        profile.delegateOnColorUpdate -= ࣀ.SetBodyColor;
        profile.delegateOnAssemblyLevelUpdate -= OnLevelChanged;
        profile.delegateOnDecalUpdate -= OnDecalChanged;

        profile.delegateOnLicenseUpdate -= ࣀ.SetPlateText;

        CustomizeOrderRecoder.delegateOnNewColorUpdate -= OnNewColorUpdate;

        CustomizeOrderRecoder.delegateOnNewDecalUpdate -= OnNewDecalUpdate;

        CustomizeOrderRecoder.delegateOnNewLicenseUpdate -= OnNewLicenseTextUpdate;
    }

    private void OnNewColorUpdate(Color color)
    {
        profile.skin_color = color;
    }

    private void OnNewDecalUpdate(int decal)
    {
        profile.decal_id = decal;
    }

    private void OnNewLicenseTextUpdate(string text)
    {        
        profile.owner_name = text;
    }

    private void OnLevelChanged(CarAssembly assembly, int level)
    {
        // The assembly is reloaded with the profile's current level, not the level passed in.
        // Tires also turn the front wheels to -10 so the new wheels are visible.
        ࣀ.PrepareForLoad(profile, delegate() {
			ࣀ.LoadAssembly(assembly, profile.GetLevel(assembly));
        
			ࣀ.RefreshLayer();

        	ࣀ.EndForLoad();

			if (assembly == CarAssembly.Tires)
        	{
           	 ࣀ.RotateFrontWheels(-10);
        	}
        
        });
        
    }

    private void OnDecalChanged(int decal)
    {
        ࣀ.LoadDecal(decal);
    }
}
