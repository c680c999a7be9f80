/// <summary>
/// Formats seconds as mm:ss, two digits each: 119 gives "01:59".
/// </summary>
public class MyTimer {

    //мм:сс
    public static string format(int s)
    {
        return (s / 60).ToString("00") + ":" + (s % 60).ToString("00");
    }
}
