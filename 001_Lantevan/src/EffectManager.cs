/*
 * Spawns particle effect prefabs from Resources by enum name and plays them, plus two helpers that
 * hand the oil and upgrade animations to views found in the scene. LoadEffect instantiates the
 * prefab and returns the ParticleSystem on its child named Effect. RoutinePlayEffect, run through
 * MainThreadRunner, attaches the prefab root, plays its optional AudioSource, waits while the
 * particles play, then passes the system to done.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class EffectManager {

	/// <summary>
	/// Each member's name must match a prefab under Effect3D/Prefabs, because LoadEffect loads by
	/// the enum name.
	/// </summary>
	public enum EffectType { 
		Upgrade_Body_Small,
        Upgrade_Body_Big,
        Upgrade_Exhaust_Small,
        Upgrade_Exhaust_Big,
        Upgrade_Tire_Small,
        Upgrade_Tire_Big,
        Racing_Smoke_Back
	}


    #region Effect

    static IEnumerator RoutinePlayEffect(EffectType type, Vector3 point, Transform parent, Action<ParticleSystem> done)
    {
        var ps = LoadEffect(type);
        var aud = ps.transform.parent.GetComponent<AudioSource>();
        if (aud != null)
            aud.Play();
        
        // The prefab root, which is the Effect child's parent, is reparented, while the Effect
        // child itself is moved to the world point.
        ps.transform.parent.parent = parent;
        ps.transform.position = point;
        ps.Play();

        while (ps.isPlaying)
        {
            // Checks once per frame; done runs only after the particles stop, and
            // PlayEffectAndAutoDestroy uses it to destroy the whole prefab root.
            yield return 0;
        }

        done(ps);
    }

    public static void PlayEffect(EffectType type, Vector3 point, Transform parent, Action<ParticleSystem> done)
    {
        MainThreadRunner.RunCoroutine(RoutinePlayEffect(type, point, parent, done));
    }

    public static void PlayEffectAndAutoDestroy(EffectType type, Vector3 point, Transform parent=null)
    {
        PlayEffect(type, point, parent, (ps) =>
        {
            GameObject.Destroy(ps.transform.parent.gameObject);
        });
    }

    public static ParticleSystem LoadEffect(EffectType type)
    {
        GameObject go = null;
        var name = type.ToString();
        go = Resources.Load("Effect3D/Prefabs/"+name) as GameObject;
        go = GameObject.Instantiate(go) as GameObject;
        return go.transform.FindChild("Effect").GetComponent<ParticleSystem>();
    }


    public static void PlayOilEffect(Action done)
    {
        OilStationView view = MonoBehaviour.FindObjectOfType(typeof(OilStationView)) as OilStationView;
        view.AniOilPoint(done);
    }
    #endregion

    public static void PlayUpgradeEffectAndShake(Action action)
    {
        var scene = MonoBehaviour.FindObjectOfType(typeof(GarageScene)) as GarageScene;

        // Without a GarageScene in the scene, the action runs right away, so callers still get
        // their continuation.
        if (scene != null)
        {
            scene.PlayUpgradeEffectAndShake(action);
        }
        else if (action != null)
        {
            action();
        }
    }
}
