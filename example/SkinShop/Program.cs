// Does Unity's part for the skin shop: the scene's objects, the main menu that opens it, the player's clicks.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static SkinManage CreateShop()//the scene: the shop on its panel, hidden until the main menu opens it
    {
        // The panel starts inactive so that the later SetActive(true) in Main or the tests is a
        // real wake, which is what makes GameObject.SetActive invoke OnEnable on the SkinManage
        // script; an object that is already active would skip it.
        var panel = new GameObject();
        panel.SetActive(false);
        var shop = panel.AddComponent<SkinManage>();
        // Seven models, indexed 0 to 6, one for each entry of PRICE.
        shop.model = Enumerable.Range(0, 7).Select(i => new GameObject()).ToArray();
        shop.leftMoveBtn = new GameObject();
        shop.rightMoveBtn = new GameObject();
        // Index 2 costs 30, the price the tests buy at.
        shop.PRICE = new[] { 0, 0, 30, 60, 90, 120, 150 };
        shop.noteNumberText = Add<Text>();
        shop.lessNote_tip = Add<Text>();
        // The tip gets an Animator so Show can read and clear the state it last played.
        shop.lessNote_tip.gameObject.AddComponent<Animator>();
        shop.current_price = Add<Text>();
        shop.free_price = Add<Image>();
        shop.own_skin = Add<Image>();
        shop.Image_note = Add<Image>();
        shop.buyBtn = Add<Button>();
        shop.useBtn = Add<Button>();
        shop.usingBtn = Add<Button>();
        return shop;
    }
    /// <summary>
    /// Each component gets its own GameObject, so every button, text and image can be shown or
    /// hidden on its own.
    /// </summary>
    static T Add<T>() where T : Component, new() => new GameObject().AddComponent<T>();

    public static void Main(string[] args)
    {
        // The first argument seeds the saved note count, so running with 120 opens the shop
        // holding 120 notes; int.Parse throws on text that is not a number.
        PlayerPrefs.SetInt("noteNumber", args.Length > 0 ? int.Parse(args[0]) : 0);
        var shop = CreateShop();
        shop.noteNumberText.text = PlayerPrefs.GetInt("noteNumber", 0).ToString();
        shop.gameObject.SetActive(true);
        Show(shop);
        var buttons = new Dictionary<string, (GameObject gameObject, Action click)>//a click reaches only a button on the screen
        {
            ["left"] = (shop.leftMoveBtn, shop.leftMove),
            ["right"] = (shop.rightMoveBtn, shop.rightMove),
            ["buy"] = (shop.buyBtn.gameObject, shop.buySkin),
            ["use"] = (shop.useBtn.gameObject, shop.useSkin),
            ["back"] = (shop.gameObject, shop.hideSelf),
            ["open"] = (null, () => shop.gameObject.SetActive(true)),
        };
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!buttons.TryGetValue(line.Trim(), out var button))
            {
                Console.WriteLine("commands: " + string.Join(", ", buttons.Keys));
            }
            else if (button.gameObject == null ? shop.gameObject.activeSelf : !shop.gameObject.activeSelf || !button.gameObject.activeSelf)
            {
                Console.WriteLine(line.Trim() + " is not on the screen");
            }
            else
            {
                button.click();
                Show(shop);
            }
        }
    }

    static void Show(SkinManage shop)//one line of what the screen shows
    {
        if (!shop.gameObject.activeSelf)
        {
            Console.WriteLine("main menu");
            return;
        }
        // Show reads played and then clears it, so a "Tips" appears on one line only; the Where
        // step drops the null.
        var tip = shop.lessNote_tip.GetComponent<Animator>();
        Console.WriteLine(string.Join(" | ", new[] {
            "skin " + Array.FindIndex(shop.model, m => m.activeSelf),
            "notes " + shop.noteNumberText.text,
            "arrows " + (shop.leftMoveBtn.activeSelf ? "<" : "") + (shop.rightMoveBtn.activeSelf ? ">" : ""),
            shop.current_price.gameObject.activeSelf ? "price " + shop.current_price.text : shop.free_price.gameObject.activeSelf ? "free" : "owned",
            shop.buyBtn.gameObject.activeSelf ? "buy" : shop.useBtn.gameObject.activeSelf ? "use" : "using",
            tip.played }.Where(s => s != null)));
        tip.played = null;
    }
}
