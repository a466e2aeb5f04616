-- Quotation.db3: the local quote database the client reads and writes (plain, unencrypted).
-- Built with: sqlite3 Quotation.db3 < Quotation.sql
-- Readers: 002 (charts, quote board), 004 aView (own stocks, trading session), 005 GlobalData (own stocks).

-- Own stock list (自选股): the quote board's own-stock block and the add/remove menu items.
CREATE TABLE OptionalStocks (
    ID INTEGER PRIMARY KEY,
    代码 TEXT NOT NULL,
    名称 TEXT,
    HistoryFiveAverageTradedVolume TEXT,
    TradedDate TEXT
);

-- Indicators the charts offer. Name is the panel name and names the chart's Calculate<Name> method;
-- Period, LineName and LineCategory are '/'-separated lists (LineCategory: Trend, Column, Aid).
-- Category: 'Index/Stock' = K-line indicator menu (Volume first: the chart selects it by default),
-- 'TimeLine' = time-line indicator menu.
CREATE TABLE IndicatorIntroduction (
    Name TEXT PRIMARY KEY,
    Period TEXT,
    Category TEXT,
    LineName TEXT,
    LineCategory TEXT
);

-- Trading session per market type (the quote server's market number): times as HHmm,
-- breaks as HHmm~HHmm ranges joined by ','.
CREATE TABLE TradeTime (
    MarketType TEXT PRIMARY KEY,
    StartTime TEXT,
    EndTime TEXT,
    BreakTime TEXT
);

-- Stock categories and stocks for the overlay stock chooser (StockOptionForm): one column per category.
CREATE TABLE StockCategory (
    [上证指数] TEXT
);

CREATE TABLE StockCollection (
    StockCode TEXT PRIMARY KEY,
    StockName TEXT
);

INSERT INTO IndicatorIntroduction VALUES ('Volume', '5/10/20', 'Index/Stock', 'Vol/MAVOL5/MAVOL10/MAVOL20', 'Column/Trend/Trend/Trend');
INSERT INTO IndicatorIntroduction VALUES ('MACD', '12/26/9', 'Index/Stock', 'DIFF/DEA/MACD', 'Trend/Trend/Column');
INSERT INTO IndicatorIntroduction VALUES ('KDJ', '9/3/3', 'Index/Stock', 'K/D/J', 'Trend/Trend/Trend');
INSERT INTO IndicatorIntroduction VALUES ('RSI', '6/12/24', 'Index/Stock', 'RSI1/RSI2/RSI3', 'Trend/Trend/Trend');
INSERT INTO IndicatorIntroduction VALUES ('BOLL', '11/6', 'Index/Stock', 'BBIBOLL/UPR/DWN', 'Trend/Trend/Trend');
INSERT INTO IndicatorIntroduction VALUES ('DMA', '10/50/10', 'Index/Stock', 'DDD/AMA', 'Trend/Trend');
INSERT INTO IndicatorIntroduction VALUES ('DMI', '14/6', 'Index/Stock', 'PDI/MDI/ADX/ADXR', 'Trend/Trend/Trend/Trend');
INSERT INTO IndicatorIntroduction VALUES ('BIAS', '6/12/24', 'Index/Stock', 'BIAS1/BIAS2/BIAS3', 'Trend/Trend/Trend');
INSERT INTO IndicatorIntroduction VALUES ('VR', '24/100/200', 'Index/Stock', 'VR/L100/L200', 'Trend/Aid/Aid');
INSERT INTO IndicatorIntroduction VALUES ('ARBR', '26/70/150', 'Index/Stock', 'AR/BR/L70/L150', 'Trend/Trend/Aid/Aid');
INSERT INTO IndicatorIntroduction VALUES ('WR', '10/20/80', 'Index/Stock', 'WR/L20/L80', 'Trend/Aid/Aid');
INSERT INTO IndicatorIntroduction VALUES ('TRIX', '12/9', 'Index/Stock', 'TRIX/MATRIX', 'Trend/Trend');
INSERT INTO IndicatorIntroduction VALUES ('DPO', '20/10/6', 'Index/Stock', 'DPO/MADPO', 'Trend/Trend');
INSERT INTO IndicatorIntroduction VALUES ('BBI', '3/6/12/24', 'Index/Stock', 'BBI/CLOSE', 'Trend/Trend');
INSERT INTO IndicatorIntroduction VALUES ('ROC', '12/6', 'Index/Stock', 'ROC/MAROC', 'Trend/Trend');
INSERT INTO IndicatorIntroduction VALUES ('MTM', '12/6', 'Index/Stock', 'MTM/MTMMA', 'Trend/Trend');
INSERT INTO IndicatorIntroduction VALUES ('CR', '26/10/20/40', 'Index/Stock', 'CR/MA1/MA2/MA3', 'Trend/Trend/Trend/Trend');
INSERT INTO IndicatorIntroduction VALUES ('分时量', '0', 'TimeLine', 'TradeVolume', 'Column');
INSERT INTO IndicatorIntroduction VALUES ('MACDFS', '12/26/9', 'TimeLine', 'DIFF/DEA/MACD/ZERO', 'Trend/Trend/Column/Aid');
INSERT INTO IndicatorIntroduction VALUES ('KDJFS', '9/3/3', 'TimeLine', 'K/D/J', 'Trend/Trend/Trend');
INSERT INTO IndicatorIntroduction VALUES ('RSIFS', '6/12/24', 'TimeLine', 'RSI1/RSI2/RSI3/L20/L80', 'Trend/Trend/Trend/Aid/Aid');
INSERT INTO IndicatorIntroduction VALUES ('BOLLFS', '20/2', 'TimeLine', 'MID/UPPER/LOWER', 'Trend/Trend/Trend');

INSERT INTO TradeTime VALUES ('257', '0930', '1500', '1130~1300');
INSERT INTO TradeTime VALUES ('258', '0930', '1500', '1130~1300');
INSERT INTO TradeTime VALUES ('267', '0930', '1500', '1130~1300');
INSERT INTO TradeTime VALUES ('1793', '0930', '1500', '1130~1300');
