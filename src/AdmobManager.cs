/*
 * Declares a MonoBehaviour component that defines no members of its own.
 */
using UnityEngine;

public class AdmobManager : MonoBehaviour {




}
