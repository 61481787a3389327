/*
 * Holds a charge address and a parsed list of per-product iOS prices. SaveIosPrice splits its
 * input on '|' into entries and each entry on ':' into an id and a price text. The price text is
 * then cut into a leading non-numeric flag and a numeric remainder. IsHaveIosPrice and GetIosPrice
 * search the result by id, and the first match wins.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DataCharge
{
    string chargeAddress = string.Empty;
    List<DataChargeIosPrice> iosPriceList = new List<DataChargeIosPrice>();

    /// <summary>
    /// Init this instance.
    /// </summary>
    public void Init()
    { }

    /// <summary>
    /// Clear this instance.
    /// </summary>
    public void Clear()
    { 
        iosPriceList.Clear();
    }

    public void SaveChargeAddress(string _address)
    { 
        chargeAddress = _address;
    }

    public string GetChargeAddress()
    {
        return chargeAddress;
    }

    public void SaveIosPrice(string _data)
    { 
        // Null or empty input returns early without clearing, so the previous price list stays in
        // effect; any other input replaces it.
        if (!string.IsNullOrEmpty(_data))
        {
            iosPriceList.Clear();

            List<string> _strList = MyGirl.utilString.CutString(_data, '|');
            if (_strList != null && _strList.Count > 0)
            {
                for (int i = 0; i < _strList.Count; i++)
                {
                    List<string> _idAndPrice = MyGirl.utilString.CutString(_strList[i], ':');
                    // Entries with fewer than two parts are skipped, and parts after the second
                    // are ignored.
                    if (_idAndPrice != null && _idAndPrice.Count >= 2)
                    {
                        // Example: "p1:$6.00" gives id "p1" and text "$6", which splits into flag
                        // "$" and price "6".
                        _idAndPrice[1] = _idAndPrice[1].Replace(".00", string.Empty);

                        DataChargeIosPrice _price = new DataChargeIosPrice();
                        _price.ID = _idAndPrice[0];
                        _price.flag = GetPriceFlagString(_idAndPrice[1]);
                        _price.price = GetPriceString(_idAndPrice[1]);
                        iosPriceList.Add(_price);
                    }
                }
            }
        }
    }

    public bool IsHaveIosPrice(string _iosID)
    { 
        if (iosPriceList != null && iosPriceList.Count > 0)
        {
            for (int i = 0; i < iosPriceList.Count; i++)
            {
                if (iosPriceList[i].ID == _iosID)
                    return true;
            }
        }

        return false;
    }

    public DataChargeIosPrice GetIosPrice(string _iosID)
    {
        if (iosPriceList != null && iosPriceList.Count > 0)
        {
            for (int i = 0; i < iosPriceList.Count; i++)
            {
                if (iosPriceList[i].ID == _iosID)
                    return iosPriceList[i];
            }
        }

        return null;
    }

    string GetPriceFlagString(string _str)
    {
        if (!string.IsNullOrEmpty(_str))
        {
            int _index = 0;
            for (int i = 0; i < _str.Length; i++)
            {
                // Finds the first digit or dot. If none exists, _index stays 0, so the flag is
                // empty and GetPriceString returns the whole text; a text that starts with a digit
                // splits the same way.
                if (_str[i] == '0' || _str[i] == '1' || _str[i] == '2' || _str[i] == '3' || _str[i] == '4' || 
                    _str[i] == '5' || _str[i] == '6' || _str[i] == '7' || _str[i] == '8' || _str[i] == '9' || _str[i] == '.')
                {
                    _index = i;
                    break;
                }
            }

            return _str.Substring(0, _index);
        }

        return string.Empty;
    }

    string GetPriceString(string _str)
    {
        if (!string.IsNullOrEmpty(_str))
        {
            int _index = 0;
            for (int i = 0; i < _str.Length; i++)
            {
                // Uses the same scan as GetPriceFlagString, so the flag followed by this result
                // always rebuilds the input text.
                if (_str[i] == '0' || _str[i] == '1' || _str[i] == '2' || _str[i] == '3' || _str[i] == '4' || 
                    _str[i] == '5' || _str[i] == '6' || _str[i] == '7' || _str[i] == '8' || _str[i] == '9' || _str[i] == '.')
                {
                    _index = i;
                    break;
                }
            }

            return _str.Substring(_index, _str.Length - _index);
        }

        return string.Empty;
    }
}

public class DataChargeIosPrice
{
    public string ID;
    public string flag;
    public string price;
}
