/*
 * Declares the delegate signatures the program uses for its events and callbacks; this file fixes
 * only their parameter lists, and the code that raises each one gives the parameters their
 * meaning.
 */
using System.Collections.Generic;

namespace WelveVio
{
    public delegate void message(string msg);
    public delegate void notify();
    public delegate void objDeleg(object state);
    public delegate void setInfoCallback(int id, string name);
    public delegate void setInfoCallback2(int id, string name, string klubbName);
    public delegate void setInfoCallback3(int id, int oldSkive, int newSkive);
    public delegate void setInfoCallbackRes(int id, string name, int stPlass);
    public delegate void dbChange(dbChangeType changeType, int id, string name, int extraId1, int extraId2);
    public delegate void idChange(int stevneId, int arrId, string str);
    public delegate void notifyBCast(bool activate, string ipAddress);
    public delegate void reportStatus(bool result, string responseInfo, string resultInfo);
    public delegate void reportStatus2(bool result, string responseInfo, int stevneId);
    /// <summary>
    /// This is the only delegate here that returns a value; if several handlers are attached,
    /// invoking it gives back the last handler's result.
    /// </summary>
    public delegate bool notifyElTgt(List<object> information);
}
