using System;
using System.Collections.Generic;
using System.Data;
using DrabeTia.Client.Resources;
namespace DrabeTia.Client
{
    /// <summary>
    /// Класс содержит методы на проверку правил типа задания.
    /// Таких правил всего два:
    /// - максимальная длина пользовательского поля
    /// - правила для пользовательских полей (с разбивкой по типам)
    /// </summary>
    public class JobTypeRules
    {
        /// <summary>
        /// Cuts the value to JT_ULEN&lt;index&gt;, then checks it against JT_UTYPE&lt;index&gt;:
        /// "T" allows digits only, "A" is checked position by position against
        /// JT_UMASK&lt;index&gt;. The value is passed by ref, so the caller receives the cut value
        /// even when a check then throws.
        /// </summary>
        public void CheckJobTypeRules(ref string userFieldValue, int index, DataRow dataRow)
        {
            // Ограничения для JT_ULEN
            int uFieldLength;
            // A null or DBNull length becomes 0, so any non-empty value is cut to an empty string
            // and every later check passes.
            if (dataRow["JT_ULEN" + index.ToString()] == null || dataRow["JT_ULEN" + index.ToString()].Equals(DBNull.Value))
                uFieldLength = 0;
            else
                uFieldLength = (int)dataRow["JT_ULEN" + index.ToString()];

            if (userFieldValue.Length > uFieldLength)       // автоматическое обрезание до длины из параметров задания
                userFieldValue = userFieldValue.Substring(0, uFieldLength);

            /* Тип пользовательского поля приходит из таблиц в виде кода:
             * "T" - цифровое поле, "A" - буквенно-числовое поле */
            object UserFieldTypeFromDB = dataRow["JT_UTYPE" + index.ToString()]; // Тип пользовательского поля

            //. 1. (T) Numeric     -> Цифровое поле
            if (UserFieldTypeFromDB.ToString() == "T")
            {
                char[] charArr = userFieldValue.ToLower().ToCharArray(); // делаем переменную с символьным массивом
                int tempIntASCII;
                for (int i = 0; i < userFieldValue.Length; i++)
                {
                    // Convert.ToByte throws OverflowException for any char above 255, so such
                    // input fails with that exception instead of the localized format message.
                    tempIntASCII = Convert.ToInt32(Convert.ToByte(charArr[i]).ToString());
                    // Only codes 48..57, the characters '0'..'9', pass. An empty value passes
                    // because the loop never runs.
                    if (tempIntASCII >= 58 || tempIntASCII <= 47)                                         // |--->>>   "=> 30 <= " - код char'a, соответстующий цифре
                    {
                        throw new Exception(LangStrings.InvalidNumericUserFieldFormat(dataRow["JT_UDESC" + index.ToString()])); // выбрасываем исключение
                    }
                }
            }

            //. 2. (A) Alpha/Numeric -> Буквенно-числовое поле
            if (UserFieldTypeFromDB.ToString() == "A") // если тип - буквенно-цифровой
            {
                string maskFromDB = dataRow["JT_UMASK" + index.ToString()].ToString();
                // The value is lower-cased before the checks, so the 'A' range test below accepts
                // upper-case letters as well.
                char[] charArr = userFieldValue.ToLower().ToCharArray(); // делаем переменную с символьным массивом

                int tempIntASCII;

                // maskFromDB[i] is read for every character of the value, so a mask shorter than
                // the value throws IndexOutOfRangeException.
                for (int i = 0; i < userFieldValue.Length; i++)
                {
                    if (!maskFromDB[i].Equals('X'))   // если спецсимвол - то его буквенное ограничение не учитывается
                        if (maskFromDB[i].Equals('A'))
                        {
                            tempIntASCII = Convert.ToInt32(Convert.ToByte(charArr[i]).ToString());
                            // Only codes 97..122, the letters 'a'..'z' after lower-casing, pass.
                            // Mask positions other than 'A' and 'N' are not checked.
                            if (tempIntASCII >= 123 || tempIntASCII <= 96)                                     // |--->>>   "=> 96 <= " - код char'a, соответстующий букве
                            {
                                throw new Exception(LangStrings.InvalidAlphaUserFieldFormat(dataRow["JT_UDESC" + index.ToString()], maskFromDB)); // выбрасываем исключение
                            }
                        }
                    if (maskFromDB[i].Equals('N'))
                    {
                        tempIntASCII = Convert.ToInt32(Convert.ToByte(charArr[i]).ToString());
                        if (tempIntASCII >= 58 || tempIntASCII <= 47)                                       // |--->>>   "=> 30 <= " - код char'a, соответстующий цифре
                        {
                            throw new Exception(LangStrings.InvalidAlphaUserFieldFormat(dataRow["JT_UDESC" + index.ToString()], maskFromDB)); // выбрасываем исключение
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Maps a work order field name (J_USER1..J_USER5) to a job type field slot and checks the
        /// value against that slot's rules. Other names, or names with no mapped slot, are left
        /// unchecked.
        /// </summary>
        public void CheckJobTypeRules(ref string userfieldValue, string userfield, DataRow dataRow)
        {

            bool doesExist = false;
            //Словарь с номером поля и его типом
            Dictionary<int, Char> soundCodesWithTheirTypes = new Dictionary<int, Char>();
            //Заполняем словарь для 10 полей из dataRow
            for (int i = 0; i < 10; i++)
            {
                object currentJtype = dataRow["JT_UTYPE" + i.ToString()];
                if (!String.IsNullOrEmpty(currentJtype.ToString()))
                {
                    // Only the first character of the type code is kept, so "T" and "Text" map to
                    // the same type.
                    Char currentType = currentJtype.ToString().ToCharArray()[0];
                    soundCodesWithTheirTypes.Add(i, currentType);
                }
            }
            /* Проходимся по этому словарю и если тип поля - цифровой или буквенно-числовой - 
             * Добавляем номер поля в ещё один словарь. 
             * В итоге данный словарь будет иметь вид: [1,2]=>[6,7] (ключ = номер поля в Work Order; значение = номер поля типа задания) */
            Dictionary<int, int> finalizedDict = new Dictionary<int, int>();
            // Slots are numbered from 1 in order of the job type fields whose type is 'T' or 'A'.
            // For example, if only slots 6 and 7 qualify, J_USER1 maps to 6 and J_USER2 maps to 7.
            int counter = 1;
            foreach (KeyValuePair<int, Char> pair in soundCodesWithTheirTypes)
            {
                doesExist = pair.Value.CompareTo('T') == 0 || pair.Value.CompareTo('A') == 0;
                if (doesExist)
                {
                    finalizedDict[counter] = pair.Key;
                    counter++;
                }
            }

            /* По словарю finalizedDict определяем номер поля типа задания и проверяем его */
            int ufieldNumber = -1;
            doesExist = false;
            switch (userfield)
            {
                case "J_USER1":
                    doesExist = finalizedDict.TryGetValue(1, out ufieldNumber);
                    break;
                case "J_USER2":
                    doesExist = finalizedDict.TryGetValue(2, out ufieldNumber);
                    break;
                case "J_USER3":
                    doesExist = finalizedDict.TryGetValue(3, out ufieldNumber);
                    break;
                case "J_USER4":
                    doesExist = finalizedDict.TryGetValue(4, out ufieldNumber);
                    break;
                case "J_USER5":
                    doesExist = finalizedDict.TryGetValue(5, out ufieldNumber);
                    break;
                default:
                    doesExist = false;
                    break;
            }
            if (doesExist)
            {
                // Checks the value against the slot index. A cut made there reaches the caller
                // through the ref chain.
                CheckJobTypeRules(ref userfieldValue, ufieldNumber, dataRow);
            }
        }
    }
}
