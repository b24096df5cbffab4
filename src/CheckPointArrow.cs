using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Turns to face the first of its targets each frame; the arrow object shows only while it has one.
/// </summary>
public class CheckPointArrow : MonoBehaviour
{
    public static CheckPointArrow Instance;
    public GameObject arrow;
    private readonly List<Transform> targets = new List<Transform>();

    void Awake()
    {
        Instance = this;
        arrow.SetActive(false);
    }

    void Update()
    {
        if (targets.Count > 0)
        {
            transform.LookAt(targets[0].position);
        }
    }

    public void AddTarget(Transform target)
    {
        targets.Add(target);
        arrow.SetActive(true);
    }

    public void Remove(Transform target)
    {
        targets.Remove(target);
        arrow.SetActive(targets.Count > 0);
    }
}
