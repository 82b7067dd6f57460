/*
 * Tests each ValidateInput check against one file it should accept and several it should reject.
 * The rejected files are the assembly that holds ValidateInput, a new empty temporary file and a
 * path that does not exist.
 */
using System;
using System.Diagnostics;
using System.IO;
using Parallel_Module;
using Xunit;

public class ValidateInputTests
{
    static readonly string Missing = Path.Combine(Path.GetTempPath(), "missing.dll");
    static readonly string NoStrongName = typeof(ValidateInput).Assembly.Location;

    [Fact]
    public void DigCertAcceptsOnlySignedFile()
    {
        Assert.True(ValidateInput.ValidateDigCert(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../data/signed.dll")));
        Assert.False(ValidateInput.ValidateDigCert(NoStrongName));
        Assert.False(ValidateInput.ValidateDigCert(Missing));
    }

    [Fact]
    public void StrongNameAcceptsOnlyStrongNamedAssembly()
    {
        Assert.True(ValidateInput.ValidateStrongName(typeof(Uri).Assembly.Location));
        Assert.False(ValidateInput.ValidateStrongName(NoStrongName));
        Assert.False(ValidateInput.ValidateStrongName(Path.GetTempFileName()));
        Assert.False(ValidateInput.ValidateStrongName(Missing));
    }

    [Fact]
    public void SymLinkAcceptsOnlySymbolicLink()
    {
        // GetTempFileName creates the file, so it is deleted to free the name for ln -s.
        string link = Path.GetTempFileName();
        File.Delete(link);
        // The link is made with the ln command, so this test needs a system that has ln.
        Process.Start("ln", "-s " + NoStrongName + " " + link).WaitForExit();
        Assert.True(ValidateInput.ValidateSymLink(link));
        Assert.False(ValidateInput.ValidateSymLink(NoStrongName));
    }
}
