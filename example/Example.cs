#!/usr/bin/env dotnet
#:property Nullable=disable
#:include ../src/*.cs
#:include ../stubs/*.cs
using SBLogon;

PswServer server = new PswServer();
using IPswServerEvents_EventProvider provider = new IPswServerEvents_EventProvider(server);
provider.Logon += Console.WriteLine;
foreach (string name in args)
{
    server.Logon(name);
}
