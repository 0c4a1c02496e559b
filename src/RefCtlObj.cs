/*
 * Data node; selfObj nests further RefCtlObj entries into a tree.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefCtlObj
{
    public string key;
    public string alias;
    public string path;
    public List<RefCtlObj> selfObj;
}
