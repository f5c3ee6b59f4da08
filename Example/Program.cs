using System;
using System.IO;
using Rain.Data;

// Loads the user JSON file given as the argument, then logs out.
static class Program
{
    static void Main(string[] args)
    {
        RainUserBase user = new RainUserBase();
        user.update(File.ReadAllText(args[0]));
        Console.WriteLine("{0}, signed in: {1}", user.Name, user.IsLogined);
        user.Logout();
        Console.WriteLine("{0}, signed in: {1}", user.Name, user.IsLogined);
    }
}
