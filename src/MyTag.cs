/*
 * Holds a TagType value on a GameObject, idNet unless set otherwise.
 */
using UnityEngine;

public class MyTag : MonoBehaviour {

    public enum TagType
    {
        idNet,
        jalbeRex
    };

    public TagType tagType = TagType.idNet;
}
