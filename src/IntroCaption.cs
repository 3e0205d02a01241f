/*
 * Puts a long scrolling caption on this object's TextMesh at start, then slides it upward each
 * frame while the shared flag chapter2projector.projectorplay equals 1. Any other value of the
 * flag halts the scroll and leaves the caption where it stopped.
 */
using System;
using UnityEngine;

[Serializable]
public class IntroCaption : MonoBehaviour
{
	public virtual void Start()
	{
		TextMesh textMesh = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		// The literals are joined into one string; each line break sets the wrap, and lines
		// holding only a space add vertical gaps between paragraphs.
		textMesh.text = "     Indigo Lake Presenation \n \n \n           By Dr Everett\n \n \n \n" + "In 1763 there was growing talk \namongst the local generals \nthat infecting the native \ntribes people with smallpox \nwould be a swift method \n" + "of clearing the land of \nthere presence.\n \nNumerous attempts had failed \nuntil a particularly heartless \ngeneral had the idea of \nusing a small girl to \n" + "deliver infected cloths and \nblankets to the local tribe. \n \n" + "It is believed that the girl \nfell ill on route and was \neventually found and cared for \nby the tribe. \n \nSlowly one by one the tribe \nfell ill but miraculously she \n" + "recovered. She had to watch \nas each member of the \ntribe suffered and died. \n \n" + "Eventually the last living elder \nperformed a ritual on the girl \nand his four sons giving them \nthe power to seek revenge beyond \nthe grave.\n \n" + "From my research it would appear \nthat the tribe elder also had a \nmethod of lifting the curse. \nI have not yet finished \ntranslating " + "the pictograms \nbut I know the secret to \nending this is there but \nshe is trying to stop me. \n \nDr Everett";
	}

	public virtual void Update()
	{
		if (chapter2projector.projectorplay == 1)
		{
			Vector3 position = transform.position;
			// The step is per frame, so scroll speed follows frame rate: at 60 frames per second
			// the caption rises 0.54 units each second.
			position.y += 0.009f;
			transform.position = position;
		}
	}
}
