-- 電帳.db のひな形。ビルドがこのファイルから出力フォルダの 電帳.db を作る。
CREATE TABLE t_Transaction (
    strRegistId TEXT PRIMARY KEY,
    dTransaction TEXT,
    intTransactionClass INTEGER,
    strDistributor TEXT,
    strVoucherNo TEXT,
    strItem TEXT,
    strReciever TEXT,
    intPrice INTEGER,
    blobImage BLOB,
    strAuthenticationCode TEXT,
    intRecordStatus INTEGER,
    strMemo TEXT,
    dtTimestamp TEXT
);
CREATE TABLE m_TransactionClass (intCode INTEGER PRIMARY KEY, strContents TEXT, strLastSearched TEXT, dtTimestamp TEXT);
CREATE TABLE m_Distributor (intCode INTEGER PRIMARY KEY, strContents TEXT, strInvoiceCode TEXT, intCertificationCode INTEGER, strLastSearched TEXT, dtTimestamp TEXT);
CREATE TABLE m_Item (intCode INTEGER PRIMARY KEY, strContents TEXT, strLastSearched TEXT, dtTimestamp TEXT);
CREATE TABLE m_Receiver (intCode INTEGER PRIMARY KEY, strContents TEXT, intCertificationCode INTEGER, strLastSearched TEXT, dtTimestamp TEXT);
CREATE TABLE m_FixedPhrase (intCode INTEGER PRIMARY KEY, strContents TEXT, strLastSearched TEXT, dtTimestamp TEXT);
CREATE TABLE m_Parameter (strName TEXT PRIMARY KEY, strValue TEXT, dtTimestamp TEXT);

-- 取引区分: clsSlipAnalysis の「種別」キーワードの順。21～24 の銀行は UpdateStrcuture が加える。
INSERT INTO m_TransactionClass (intCode, strContents) VALUES
    (1, '領収書'), (2, '請求書'), (3, '納品書'), (4, '発注書'), (5, '見積書'), (6, '経費'), (7, '契約書'),
    (8, '決算書'), (9, '元帳'), (10, '仕訳帳'), (11, '現金出納帳'), (12, '売掛金'), (13, '固定資産台帳');

-- 会計期間: 一覧画面が今日まで進める。
INSERT INTO m_Parameter (strName, strValue) VALUES ('PeriodStart', '2024/04/01'), ('PeriodEnd', '2025/03/31');
