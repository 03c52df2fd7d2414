// Stands in for the PswServer COM server.
using System.Collections;
using System.Runtime.InteropServices.ComTypes;
using SBLogon;

/// <summary>
/// Serves as its own sole connection point; Logon calls each advised sink not yet unadvised.
/// </summary>
class PswServer : IConnectionPointContainer, IConnectionPoint
{
    ArrayList m_aSinks = new ArrayList();

    public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) => ppCP = this;
    public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw null;
    public void GetConnectionInterface(out Guid pIID) => throw null;
    public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) => throw null;
    public void Advise(object pUnkSink, out int pdwCookie) => pdwCookie = m_aSinks.Add(pUnkSink);
    public void Unadvise(int dwCookie) => m_aSinks[dwCookie] = null;
    public void EnumConnections(out IEnumConnections ppEnum) => throw null;

    public void Logon(string UserName)
    {
        foreach (IPswServerEvents sink in m_aSinks)
        {
            sink?.Logon(UserName);
        }
    }
}
