// Ad stand-in: ad services are not rebuilt. It writes a line for each ad requested and each ad shown.
public static class AdService
{
    public static void Request() => System.Console.WriteLine("ad requested");
    public static void Show() => System.Console.WriteLine("ad shown");
}
