/*
 * Forwards parameterless public callbacks to the mzLastControl component on the object named "mz".
 * Each method calls one mzLastControl method, and boxAfter_Rev picks which one from this object's
 * own name. The reference is cached in Start, so no callback works before Start has run.
 */
using UnityEngine;

public class boxAnimEnd : MonoBehaviour
{
    private mzLastControl mzLastControlScript;

    void Start ()
    {
        // Find returns null when no active object is named "mz", and the next line then throws.
        GameObject mz = GameObject.Find("mz");
        mzLastControlScript = mz.GetComponent<mzLastControl>();

    }
    public void boxN18_Rev()
    {
        mzLastControlScript.mzLastAThajime();
    }
    public void boxZ05_Rev()
    {
        mzLastControlScript.mzLast_syucyusen();
    }
    public void boxZ06_Rev()
    {
        mzLastControlScript.mzLast_FrashEnd();
    }
    public void boxZ10_Rev()
    {
        mzLastControlScript.mzLast_shiroFadeOut();
    }
    public void boxZ37_Rev()
    {
        mzLastControlScript.mzLast_shiroFadeEnd();

    }
    public void boxAfter_Rev()
    {
        // The name decides the call, so renaming a box changes what it triggers. boxS12 and boxS34
        // both start attack 2, and any unlisted name does nothing.
        switch(this.transform.name)
        { 
            case "boxS12":
                mzLastControlScript.mzLastAttack2_Start();
                break;
            case "boxS34":
                mzLastControlScript.mzLastAttack2_Start();
                break;
            case "boxS56":
                mzLastControlScript.mzLastAttack1_Start();
                break;       
            case "boxS78":
                mzLastControlScript.mzLastAttack3_Start();
                break;
            case "boxX":
                mzLastControlScript.mzLastAttack1_End();
                break;
            case "boxY":
                mzLastControlScript.mzLastAttack2_End();
                break;
            case "boxZ":
                mzLastControlScript.mzLast_shiroFadeAfter();
                break;
            case "boxM":
                mzLastControlScript.mzLastATmodori_End();
                break;
            case "boxN":
                mzLastControlScript.mzLastATmachi();
                break;
        }

    }
}
