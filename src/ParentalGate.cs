using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// A gate that asks a grown-up before an action; listeners hear whether the grown-up agreed.
/// </summary>
public class ParentalGate : MonoBehaviour
{
    public UnityAction onParentAgree;
    public UnityAction onParentNotAgree;
}
