/*
 * Holds the search conditions for one extracted item, keyed by its Contents text. The conditions
 * are plain keywords, regex key patterns, excluded keywords, excluded regexes, regexes stripped
 * from each hit, and an ordered list of rules for choosing between candidates. Each list is a
 * read/write property that hands out the stored array itself. The constructor sets every list, and
 * AddItem later grows one list by a single element.
 */
using System;

namespace 情報抽出
{
    class clsConditionsForFindItems
    {
        /// <summary>
        /// Selects which list AddItem appends to. The members match clsSlipAnalysis.Parameter name
        /// for name and in the same order, and the static AddItem there maps one onto the other.
        /// </summary>
        public enum Parameter
        {
            // キーワード
            KeyWord,
            // キーパターン
            KeyPattern,
            // 除外キーワード
            ExcludedKeyword,
            // 除外パターン
            ExcludedKeyPattern,
            // 不要パターン
            UnnecessaryPattern,
            // 優先比較方
            PriorityComparisonMethod
        }
        /// <summary>
        /// Rules that AnalyzeVoucher walks in array order to pick the winning candidate row for an
        /// item. TotalPoint and lessCount prefer the smaller value, MoreCount the larger,
        /// LineNumOrderAsc the earliest top line and LineNumOrderDesc the latest bottom line.
        /// NotDuplicate rejects text already chosen, and MultipleKeywords joins texts instead of
        /// choosing one.
        /// </summary>
        public enum Priority
        {
            // 総合点
            TotalPoint,
            // カウントが多い方を優先
            MoreCount,
            // カウントが少ない方を優先
            lessCount,
            // 行番号昇順
            LineNumOrderAsc,
            // 行番号降順
            LineNumOrderDesc,
            // 重複判定
            NotDuplicate,
            // 複数行キーワード採用
            MultipleKeywords
        }
        public string Contents
        {
            get
            {
                return m_strContents;
            }
            set
            {
                m_strContents = value;
            }
        }
        public string[] SearchKeyWord
        {
            get
            {
                return m_strSearchKeyWord;
            }
            set
            {
                m_strSearchKeyWord = value;
            }
        }
        public string[] SearchKeyPattern
        {
            get
            {
                return m_strSearchKeyPattern;
            }
            set
            {
                m_strSearchKeyPattern = value;
            }
        }
        public string[] ExcludedPattern
        {
            get
            {
                return m_strExcludedPattern;
            }
            set
            {
                m_strExcludedPattern = value;
            }
        }
        public string[] ExcludedKeyWord
        {
            get
            {
                return m_strExcludedKeyword;
            }
            set
            {
                m_strExcludedKeyword = value;
            }
        }
        public string[] UnnecessaryPattern
        {
            get
            {
                return m_strUnnecessaryPattern;
            }
            set
            {
                m_strUnnecessaryPattern = value;
            }
        }
        public Priority[] PriorityComparisonMethod
        {
            get
            {
                return m_PriorityComparisonMethod;
            }
            set
            {
                m_PriorityComparisonMethod = value;
            } 
        }
        /// <summary>
        /// The only constructor assigns all seven fields, so these empty-array initializers are
        /// always replaced. A null argument is kept as null, and AddItem on that list then throws
        /// on .Length.
        /// </summary>
        private string m_strContents = "";

        private string[] m_strSearchKeyWord = new string[0];

        private string[] m_strSearchKeyPattern = new string[0];

        private string[] m_strExcludedPattern = new string[0];

        private string[] m_strExcludedKeyword = new string[0];

        private string[] m_strUnnecessaryPattern = new string[0];

        private Priority[] m_PriorityComparisonMethod = new Priority[0];

        /// <summary>
        /// Keeps the caller's arrays by reference, so later edits to those arrays, by the caller or
        /// through the properties, show up here until AddItem replaces that array.
        /// </summary>
        public clsConditionsForFindItems(string strContents, string[] strSearchKeyWord, string[] strSearchKeyPattern, string[] strExcludedKeyword, string[] strExcludedPattern, string[] strUnnecessaryPattern, Priority[] PriorityComparisonMethod)
        {
            m_strContents = strContents;

            m_strSearchKeyWord = strSearchKeyWord;

            m_strSearchKeyPattern = strSearchKeyPattern;

            m_strExcludedKeyword = strExcludedKeyword;

            m_strExcludedPattern = strExcludedPattern;

            m_strUnnecessaryPattern = strUnnecessaryPattern;

            m_PriorityComparisonMethod = PriorityComparisonMethod;
        }
        /// <summary>
        /// Appends strValue to the list chosen by parameter, growing it with Array.Resize. Resize
        /// allocates a new array and copies into it, so an array read earlier from a property does
        /// not see the new entry. PriorityComparisonMethod leaves every list unchanged, and the
        /// method returns true for every parameter.
        /// </summary>
        public bool AddItem(Parameter parameter, string strValue)
        {
            bool b_ret = true;

            switch (parameter)
            {
                case Parameter.KeyWord:
                    // サイズ変更
                    Array.Resize(ref m_strSearchKeyWord, m_strSearchKeyWord.Length + 1);

                    // 追加
                    m_strSearchKeyWord[m_strSearchKeyWord.Length - 1] = strValue;
                    break;
                case Parameter.KeyPattern:
                    // サイズ変更
                    Array.Resize(ref m_strSearchKeyPattern, m_strSearchKeyPattern.Length + 1);

                    // 追加
                    m_strSearchKeyPattern[m_strSearchKeyPattern.Length - 1] = strValue;
                    break;
                case Parameter.ExcludedKeyword:
                    // サイズ変更
                    Array.Resize(ref m_strExcludedKeyword, m_strExcludedKeyword.Length + 1);

                    // 追加
                    m_strExcludedKeyword[m_strExcludedKeyword.Length - 1] = strValue;
                    break;
                case Parameter.ExcludedKeyPattern:
                    // サイズ変更
                    Array.Resize(ref m_strExcludedPattern, m_strExcludedPattern.Length + 1);

                    // 追加
                    m_strExcludedPattern[m_strExcludedPattern.Length - 1] = strValue;
                    break;
                case Parameter.UnnecessaryPattern:
                    // サイズ変更
                    Array.Resize(ref m_strUnnecessaryPattern, m_strUnnecessaryPattern.Length + 1);

                    // 追加
                    m_strUnnecessaryPattern[m_strUnnecessaryPattern.Length - 1] = strValue;
                    break;
                case Parameter.PriorityComparisonMethod:

                    break;
            }

            return b_ret;
        }

    }
}
