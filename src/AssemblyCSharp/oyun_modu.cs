/*
 * Lists three game modes, guzergah, rastgele and serbest, numbered 0 to 2.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public enum oyun_modu
    {        
        guzergah,//0
        rastgele,//1
        serbest//2
    }
}
