/*
 * Runs the example's Host against the example folder and compares the combined plain-text
 * responses with expected customer lists. Each Get call creates its own application host and runs
 * its queries in order into one writer, so a later query in the same call sees state left by an
 * earlier one.
 */
using System;
using System.IO;
using System.Web.Hosting;
using Example;
using Xunit;

public class ExampleTests
{
    private static string Get( params string[] queries )
    {
        // This relative path climbs four levels from the test output directory to reach the
        // example folder.
        var folder = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "../../../../example" );
        var host = (Host)ApplicationHost.CreateApplicationHost( typeof( Host ), "/", Path.GetFullPath( folder ) );
        var output = new StringWriter();
        foreach( var query in queries )
            host.Get( query, output );
        return output.ToString();
    }

    [Fact]
    public void DefaultCompanysCustomers()
    {
        Assert.Equal( "CRONUS Int_ Ltd_$Customer\n10000 The Cannon Group PLC\n20000 Selangorian Ltd.\n", Get( "" ) );
    }

    [Fact]
    public void ChosenCompanyIsRememberedAndBlankIgnored()
    {
        var chosen = "Other Co_$Customer\n30000 John Haddock Insurance Co.\n";
        // The blank company in the second query is expected to leave the chosen company in place,
        // so the expected text is the first response repeated.
        Assert.Equal( chosen + chosen, Get( "company=Other Co.", "company= " ) );
    }
}
