using System;
using Parallel_Module;

// Runs the three ValidateInput checks on each path given on the command line.
static class Program
{
    static void Main(string[] args)
    {
        foreach (string path in args)
        {
            Console.WriteLine(path + ": DigCert=" + ValidateInput.ValidateDigCert(path)
                + " StrongName=" + ValidateInput.ValidateStrongName(path)
                + " SymLink=" + ValidateInput.ValidateSymLink(path));
        }
    }
}
