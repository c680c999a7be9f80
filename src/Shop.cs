/*
 * Sells PC parts in eight categories of seven items and checks the assembled PC. Each purchase is
 * saved under the category name as item index plus one, so 0 means not bought, and also clears the
 * built flag "ok". build() demands all eight parts, then checks processor against motherboard,
 * memory type and capacity, and power supply against video card; on success it sets "ok" and
 * redraws the PC, and once built it runs the PC instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour {

    public GoogleAnalyticsV3 ga;

    public GameObject category, menu;
    public Text title_name;
    public Text[] tovar_name, tovar_price;
    public Text confirm_tovar;
    public Animator confirm_window;

    /// <summary>
    /// cur_category comes from open_category and cur_tovar from buy; confirm uses both, so those
    /// must run first.
    /// </summary>
    int cur_category, cur_tovar;
    //данные по ПК
    int pr, vk,mp,dvd,zd,op,bp,inter;
    /// <summary>
    /// Doubles as PlayerPrefs keys and localization keys; its order matches the rows of price and
    /// tovars.
    /// </summary>
    private string[] category_name = { "pr", "vk", "mp", "dvd", "zd", "op", "bp", "inter" };
    /// <summary>
    /// Indexed [category, item]: price[1, 2] is 80, the third video card.
    /// </summary>
    private int[,] price = {
        { 5, 25, 50, 200, 500, 2000, 10000 },//проц
        { 15, 30, 80, 300, 800, 3000, 15000 },//видюха
        { 8, 20, 50,150, 400, 1500, 7000 },//мат плата
        { 5, 20, 50, 200, 500, 1000, 3000 },//дисковод
        { 10, 30, 70, 180, 600, 2500, 9000 },//ж диск
        { 12, 40, 85, 250, 700, 3500, 12000 },//оперативка
        { 10, 80, 200, 550, 2000, 8000, 15000 },//бп
        { 20, 100, 500, 1000, 4000, 10000, 20000 }//инет
    };
    private string[,] tovars = {
        { "Intel 1.6ghz s775", "Intel 1.8ghz s775", "Intel 2.0ghz s1156", "Intel 2.2ghz s1156", "Intel 2.4ghz s1156", "Intel 2.6ghz s1150", "Intel 2.8ghz s1150" }
        ,
        { "Radeon 500mhz 400w", "GeForce 550mhz 450w", "Radeon 600mhz 500w", "GeForce 650mhz 550w", "Radeon 700mhz 600w", "GeForce 800mhz 700w", "Radeon 1000mhz 800w"}
        ,
        { "s775 DDR2 4gb", "s775 DDR3 4gb", "s1156 DDR2 4gb", "s1156 DDR3 8gb", "s1156 DDR3 16gb", "s1150 DDR3 16gb", "s1150 DDR3 32gb" }
        ,
        { "CD 8x ", "CD 16x", "CD 32x", "DVD 4x", "DVD 8x", "DVD 16x", "DVD 32x" },
        { "500gb", "1000gb", "2tb", "3tb", "5tb", "10tb", "15tb" },
        { "DDR2 2gb", "DDR2 4gb", "DDR3 2gb", "DDR3 4gb", "DDR3 8gb", "DDR3 16gb", "DDR3 32gb" },
        { "400w", "450w", "500w", "550w", "600w", "700w", "800w" },
        { "5mbit", "10mbit", "20mbit", "50mbit", "100mbit", "1gbit", "10gbit" }
    };

    //память
    int[] mp_mem = { 0,1,2,1,2,2,2,2 };
    /// <summary>
    /// Memory type codes indexed by saved level, index 0 meaning no part: the motherboard's mp_mem
    /// entry must equal the RAM's m_mem entry.
    /// </summary>
    int[] m_mem = { 0,1,1,2,2,2,2,2 };
    //память колво
    int[] mpk_mem = { 0, 4, 4, 4, 8, 16, 16,32 };
    /// <summary>
    /// Capacities with the same indexing: motherboard saved 4 allows 8, so RAM saved 5 (8) passes
    /// and RAM saved 6 (16) fails.
    /// </summary>
    int[] mk_mem = { 0,2,4,2,4,8,16,32 };
    void Start () {
    }
    public void build()
    {
        // ok 0 means not yet built successfully; 1 makes this button run the PC through Main.
        if (PlayerPrefs.GetInt("ok") == 0)
        {
            //выбиралка компонентов
            pr = PlayerPrefs.GetInt("pr");//процессор
            vk = PlayerPrefs.GetInt("vk");//видюха
            mp = PlayerPrefs.GetInt("mp");//мат плата
            dvd = PlayerPrefs.GetInt("dvd");//дисковод
            zd = PlayerPrefs.GetInt("zd");//жесткий
            op = PlayerPrefs.GetInt("op");//оперативка
            bp = PlayerPrefs.GetInt("bp");//блок питания
            inter = PlayerPrefs.GetInt("inter");//интернет

            // Every part must have been bought; any missing one gives the need_details message.
            if (pr != 0 && vk != 0&&
                mp != 0 && dvd != 0 &&
                zd != 0 && op != 0 &&
                bp != 0 && inter != 0)
            {
                //если проц не подходит к мат плате
                if (pr != mp)
                {
                    // Processor and motherboard must share the same saved level, so processor 3
                    // needs motherboard 3.
                    ga.LogEvent("pc", "build", "pr", 1);
                    Toast.show(SmartLocalization.LanguageManager.Instance.GetTextValue("pr") + " " + SmartLocalization.LanguageManager.Instance.GetTextValue("not_support"));
                    return;
                }
                //если памяти не хватает
                if (mp_mem[mp] != m_mem[op] ||
                    mpk_mem[mp] < mk_mem[op])
                {
                    ga.LogEvent("pc", "build", "mem", 1);
                    Toast.show(SmartLocalization.LanguageManager.Instance.GetTextValue("mp") + " " + SmartLocalization.LanguageManager.Instance.GetTextValue("not_support"));
                    return;
                }
                //если блок питания не тянет видюху
                if (bp < vk)
                {
                    // The power supply level must be at least the video card level: video card 5
                    // fails with supply 4 and passes with 5 or higher.
                    ga.LogEvent("pc", "build", "bp", 1);
                    Toast.show(SmartLocalization.LanguageManager.Instance.GetTextValue("bp") + " " + SmartLocalization.LanguageManager.Instance.GetTextValue("not_support"));
                    return;
                }
                //все ок
                ga.LogEvent("pc", "build", "ok", 1);
                Toast.show("Ok");
                // Setting ok here switches later presses to run_pc until another part is bought.
                PlayerPrefs.SetInt("ok", 1);
                Main.Instance.draw_pc();
            }else {
                ga.LogEvent("pc", "build", "details", 1);
                Toast.show(SmartLocalization.LanguageManager.Instance.GetTextValue("need_details"));
            }
        } else
        {
            Main.Instance.run_pc(true);
        }
    }
    public void open_category(int id)
    {
        // A negative id leaves the category view and shows the main shop menu.
        if (id >= 0)
        {
            cur_category = id;
            category.SetActive(true);
            menu.SetActive(false);
            title_name.text = SmartLocalization.LanguageManager.Instance.GetTextValue(category_name[id]);
            // Always fills seven rows, so tovar_price and tovar_name need at least seven entries.
            for (int i = 0; i<7;i++)
            {
                tovar_price[i].text = "$" + price[id, i].ToString();
                tovar_name[i].text = tovars[id, i];
            }
        } else
        {
            menu.SetActive(true);
            category.SetActive(false);
        }
    }

    //функции покупки
    public void buy(int id)
    {
        // Only records the choice and toggles the confirmation; money moves in confirm.
        cur_tovar = id;
        confirm_tovar.text = tovars[cur_category, id];
        confirm_window.SetTrigger("toogle");
    }
    public void confirm()
    {
        if (Money.update_money(-1 * price[cur_category, cur_tovar]))
        {
            ga.LogEvent("shop", "buy", category_name[cur_category], 1);
            // Stored as index plus one so 0 stays "not bought"; the first item is saved as 1.
            PlayerPrefs.SetInt(category_name[cur_category], cur_tovar + 1);
            // Any new part forces the build checks to pass again.
            PlayerPrefs.SetInt("ok", 0);
            Toast.show("Ok");
            Main.Instance.draw_pc();
        }
        else
        {
            Toast.show(SmartLocalization.LanguageManager.Instance.GetTextValue("need_money") + ": $"+ price[cur_category, cur_tovar]);
        }
        // The confirmation toggles shut whether or not the charge succeeded.
        confirm_window.SetTrigger("toogle");
    }
    public void cancel()
    {
        confirm_window.SetTrigger("toogle");
    }
}
