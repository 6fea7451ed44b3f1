using UnityEngine;

public class GunMecanim : MonoBehaviour
{
    public static GunMecanim _inst;

    void Awake()
    {
        // The first instance to wake keeps the static slot.
        if (!_inst)
        {
            _inst = this;
        }
    }

    /// <summary>
    /// The scope button: zooms in when the scope is out, and out when it is in.
    /// </summary>
    public void Zoominupd()
    {
        FPSInputController.zoo = !FPSInputController.zoo;
    }
}
