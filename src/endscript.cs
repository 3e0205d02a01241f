/*
 * In Start, sets this object's TextMesh to a fixed seven-line closing passage, with \n breaking
 * the lines. Update does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class endscript : MonoBehaviour
{
    public virtual void Start()
    {
        var textMesh = (TextMesh) gameObject.GetComponent(typeof (TextMesh));
        textMesh.text =
            "I saw the sisters ascend into the sky,\nthere was no longer a presence here.\nIt would appear that the sisters had\nmade a deal with the Devil to kill the\nlocal villagers that had tortured them.\nI had put them to rest but this is not the\nonly place where the dead are restless.";
    }

    public virtual void Update()
    {
    }
}
