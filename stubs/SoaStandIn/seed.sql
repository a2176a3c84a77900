-- A small working replacement of the ERP's SOA services for this project (the real servers can't be had):
-- the seed it starts from. Dates are relative to the day it starts, so the forms' default 7-day searches
-- find the recent bills; the "old" ones lie 40 days back. Views v_* are the `v` the strwhere fragments filter.

CREATE TABLE rent(rentid INTEGER PRIMARY KEY, name TEXT);
CREATE TABLE chain(chainid INTEGER PRIMARY KEY, rentid INTEGER, chainname TEXT, companyid INTEGER, sld TEXT);
CREATE TABLE users(id INTEGER PRIMARY KEY, rentid INTEGER, chainid INTEGER, code TEXT, name TEXT, password TEXT, token TEXT);
CREATE TABLE user_chain(usercode TEXT, chainid INTEGER);
CREATE TABLE warehouse(id INTEGER PRIMARY KEY, rentid INTEGER, chainid INTEGER, name TEXT);
CREATE TABLE route(id INTEGER PRIMARY KEY, rentid INTEGER, chainid INTEGER, name TEXT);
CREATE TABLE payment(id INTEGER PRIMARY KEY, rentid INTEGER, chainid INTEGER, name TEXT);
CREATE TABLE deliver(id INTEGER PRIMARY KEY, rentid INTEGER, chainid INTEGER, name TEXT);
CREATE TABLE customer(id INTEGER PRIMARY KEY, rentid INTEGER, code TEXT, name TEXT, pycode TEXT, taxpayerno TEXT, invoiceunit TEXT,
  invoice_addr TEXT, invoice_tel TEXT, finance_tel TEXT, invoice_bank TEXT, invoice_bankno TEXT);
CREATE TABLE vendor(id INTEGER PRIMARY KEY, rentid INTEGER, name TEXT, pycode TEXT);
CREATE TABLE brand(id INTEGER PRIMARY KEY, rentid INTEGER, name TEXT);
CREATE TABLE product(id INTEGER PRIMARY KEY, rentid INTEGER, code TEXT, name TEXT, spec TEXT, drawingno TEXT, address TEXT, fitcar TEXT,
  barcode TEXT, packnum INTEGER, unitname TEXT, brand TEXT, supplyname TEXT, isbatchcontrol INTEGER, tax DOUBLE, tax_categorycode TEXT, cpy INTEGER);
CREATE TABLE bill(id INTEGER PRIMARY KEY, rentid INTEGER, chainid INTEGER, billtype TEXT, docno TEXT, billdate TEXT, indate TEXT, auditdate TEXT,
  vendorid INTEGER, customerid INTEGER, whid INTEGER, inwhid INTEGER, paymentid INTEGER, routeid INTEGER, deliverid INTEGER, creator TEXT,
  remarks TEXT, decamt DOUBLE DEFAULT 0, hastax INTEGER DEFAULT 0, ticketno TEXT, invoiceamt DOUBLE);
CREATE TABLE billline(id INTEGER PRIMARY KEY, mid INTEGER, prodid INTEGER, whid INTEGER, inwhid INTEGER, qty INTEGER, realqty INTEGER,
  paperqty INTEGER, price DOUBLE, cost DOUBLE, printnum INTEGER DEFAULT 0, printtime TEXT, batchcode TEXT, batchdate TEXT, rowflagid INTEGER, stkid TEXT);
CREATE TABLE stock(id INTEGER PRIMARY KEY, rentid INTEGER, chainid INTEGER, whid INTEGER, prodid INTEGER, stkid TEXT, qty INTEGER, isreplay INTEGER DEFAULT 0);
CREATE TABLE shelf(id INTEGER PRIMARY KEY, rentid INTEGER, chainid INTEGER, whid INTEGER, stkid TEXT);
-- print templates: rentid -1 = system style; style_default holds each tenant's default per bill type
CREATE TABLE print_style(id INTEGER PRIMARY KEY, rentid INTEGER, chainid INTEGER, flagid TEXT, reportname TEXT, reports BLOB,
  printername TEXT DEFAULT '', remarks TEXT DEFAULT '', rguid TEXT, isview TEXT, creator TEXT);
CREATE TABLE style_default(rentid INTEGER, flagid TEXT, styleid INTEGER);
CREATE TABLE sys_style(id INTEGER PRIMARY KEY, groupkey TEXT, groupname TEXT, stylename TEXT, stylecontent BLOB);
CREATE TABLE batch_print(id INTEGER PRIMARY KEY, detailid INTEGER, printcode TEXT, printnumber INTEGER, productiondate TEXT, rowflagid INTEGER, printtime TEXT);
CREATE TABLE client_log(id INTEGER PRIMARY KEY, logtime TEXT, log TEXT, actionname TEXT, logex TEXT);
CREATE TABLE sysconfig(key TEXT, value TEXT);

INSERT INTO rent VALUES (2, '汽配云演示商户'), (5, '城北汽配');
INSERT INTO chain VALUES (3, 2, '演示总店', 1001, 'demo'), (4, 2, '演示分店', 1002, 'demofd'), (6, 5, '城北汽配总店', 1005, 'chengbei');
INSERT INTO users VALUES (1, 2, 3, 'admin', '管理员', '123456', 'T1'), (2, 2, 4, 'clerk', '店员', '888888', 'T2'),
  (3, 5, 6, 'zhang', '张三', '654321', 'T3');
INSERT INTO user_chain VALUES ('admin', 3), ('admin', 4), ('clerk', 4), ('zhang', 6);
INSERT INTO warehouse VALUES (1, 2, 3, '主仓库'), (2, 2, 3, '配件仓'), (3, 2, 4, '分店仓库'), (4, 5, 6, '城北仓库');
INSERT INTO route VALUES (1, 2, 3, '城东线'), (2, 2, 3, '城西线'), (3, 2, 4, '分店线'), (4, 5, 6, '城北线');
INSERT INTO payment VALUES (1, 2, 3, '现金'), (2, 2, 3, '月结'), (3, 2, 4, '现金'), (4, 5, 6, '转账');
INSERT INTO deliver VALUES (1, 2, 3, '自提'), (2, 2, 3, '物流'), (3, 2, 4, '快递'), (4, 5, 6, '自提');
INSERT INTO customer VALUES
  (1, 2, 'C001', '华盛汽修', 'hsqx', '91310000MA1H000001', '上海华盛汽车维修有限公司', '上海市浦东新区一号路1号', '021-55550001', '021-55550002', '工商银行浦东支行', '6222000000000001'),
  (2, 2, 'C002', '东风修理厂', 'dfxlc', '', '', '', '', '', '', ''),
  (3, 5, 'C101', '城北车行', 'cbch', '', '', '', '', '', '', '');
INSERT INTO vendor VALUES (1, 2, '博世配件', 'bspj'), (2, 2, '上海大众供应', 'shdzgy'), (3, 5, '城北供应', 'cbgy');
INSERT INTO brand VALUES (1, 2, '博世'), (2, 2, '曼牌'), (3, 2, '马勒'), (4, 5, '博世');
INSERT INTO product VALUES
  (1, 2, 'JL-0001', '机油滤清器', 'W719/30', 'MF-001', '德国', '大众朗逸', '6900000000011', 1, '个', '曼牌', '博世配件', 0, 0.13, '1090208', 0),
  (2, 2, 'KL-0002', '空气滤清器', 'C27114', 'AF-002', '中国', '大众帕萨特', '6900000000028', 2, '个', '曼牌', '博世配件', 0, 0.13, '1090208', 0),
  (3, 2, 'SCP-003', '前刹车片', 'BP-1044', 'BR-003', '德国', '丰田卡罗拉', '6900000000035', 4, '套', '博世', '上海大众供应', 1, 0.13, '1090208', 0),
  (4, 2, 'HHS-004', '火花塞', 'FR7DC+', 'SP-004', '中国', '本田雅阁', '6900000000042', 4, '个', '博世', '上海大众供应', 0, 0.13, '1090208', 0),
  (5, 2, 'YGP-005', '雨刮片', '24寸', 'WB-005', '中国', '大众朗逸', '6900000000059', 2, '对', '马勒', '博世配件', 0, 0.13, '1090208', 0),
  (6, 2, 'JY-006', '全合成机油', '5W-40 4L', 'OL-006', '美国', '通用', '6900000000066', 1, '桶', '马勒', '博世配件', 1, 0.13, '1070101', 1),
  (7, 5, 'JL-0101', '机油滤清器', 'W712/75', 'MF-101', '德国', '别克英朗', '6900000001018', 1, '个', '博世', '城北供应', 0, 0.13, '1090208', 0),
  (8, 5, 'SCP-102', '后刹车片', 'BP-2046', 'BR-102', '中国', '别克英朗', '6900000001025', 2, '套', '博世', '城北供应', 0, 0.13, '1090208', 0);

-- bills: one or more of each type; id 1/2 are the recent and the old purchase receipt of chain 3
INSERT INTO bill(id, rentid, chainid, billtype, docno, billdate, indate, auditdate, vendorid, customerid, whid, inwhid, paymentid, routeid, deliverid, creator, remarks, decamt) VALUES
  (1, 2, 3, 'PP', 'PP20000001', datetime('now','localtime','-2 days'), datetime('now','localtime','-1 days'), datetime('now','localtime','-1 days'), 1, NULL, 1, NULL, 2, NULL, NULL, '管理员', '新到货', 0),
  (2, 2, 3, 'PP', 'PP20000002', datetime('now','localtime','-41 days'), datetime('now','localtime','-40 days'), datetime('now','localtime','-40 days'), 2, NULL, 2, NULL, 2, NULL, NULL, '管理员', '上月到货', 0),
  (3, 2, 3, 'PO', 'PO20000001', datetime('now','localtime','-3 days'), datetime('now','localtime','-3 days'), NULL, 2, NULL, 1, NULL, 2, NULL, NULL, '管理员', '采购订单', 0),
  (4, 2, 3, 'ST', 'ST20000001', datetime('now','localtime','-1 days'), datetime('now','localtime','-1 days'), datetime('now','localtime','-1 days'), NULL, 1, 1, NULL, 1, 1, 1, '店员', '客户退货', 0),
  (5, 2, 3, 'TP', 'TP20000001', datetime('now','localtime','-2 days'), datetime('now','localtime','-2 days'), NULL, NULL, 2, 2, NULL, 2, 2, 2, '店员', '退货待处理', 0),
  (6, 2, 3, 'SK', 'SK20000001', datetime('now','localtime','-3 days'), datetime('now','localtime','-3 days'), datetime('now','localtime','-3 days'), NULL, NULL, 1, NULL, NULL, NULL, NULL, '管理员', '盘点调整', 0),
  (7, 2, 3, 'SE', 'SE20000001', datetime('now','localtime','-3 days'), datetime('now','localtime','-3 days'), NULL, NULL, NULL, 2, NULL, NULL, NULL, NULL, '管理员', '月度盘点', 0),
  (8, 2, 3, 'SS', 'SS20000001', datetime('now','localtime','-1 days'), datetime('now','localtime','-1 days'), datetime('now','localtime','-1 days'), NULL, 1, 1, NULL, 2, 1, 2, '店员', '', 20),
  (9, 2, 3, 'SM', 'SM20000001', datetime('now','localtime','-2 days'), datetime('now','localtime','-2 days'), datetime('now','localtime','-2 days'), NULL, NULL, 1, 2, NULL, NULL, NULL, '管理员', '移库', 0),
  (10, 2, 3, 'SL', 'SL20000001', datetime('now','localtime','-2 days'), datetime('now','localtime','-2 days'), datetime('now','localtime','-2 days'), NULL, 2, 1, NULL, 1, 2, 1, '管理员', '调出分店', 0),
  (11, 2, 3, 'OI', 'OI20000001', datetime('now','localtime','-1 days'), datetime('now','localtime','-1 days'), datetime('now','localtime','-1 days'), NULL, 2, 2, NULL, NULL, NULL, NULL, '管理员', '其它入库', 0),
  (12, 2, 3, 'OO', 'OO20000001', datetime('now','localtime','-1 days'), datetime('now','localtime','-1 days'), datetime('now','localtime','-1 days'), NULL, 1, 1, NULL, NULL, NULL, NULL, '管理员', '其它出库', 0),
  (13, 2, 3, 'ET', 'ET20000001', datetime('now','localtime','-1 days'), datetime('now','localtime','-1 days'), datetime('now','localtime','-1 days'), NULL, 1, 1, NULL, 1, 1, 1, '店员', '税控开票', 0),
  (14, 2, 3, 'KC', 'KC20000001', datetime('now','localtime','-1 days'), datetime('now','localtime','-1 days'), NULL, NULL, NULL, 1, NULL, NULL, NULL, NULL, '管理员', '补打条码', 0),
  (15, 2, 3, 'XX', 'XX20000001', datetime('now','localtime','-1 days'), datetime('now','localtime','-1 days'), NULL, NULL, NULL, 2, NULL, NULL, NULL, NULL, '管理员', '货架标签', 0),
  (16, 2, 4, 'PP', 'PP20000003', datetime('now','localtime','-1 days'), datetime('now','localtime','-1 days'), datetime('now','localtime','-1 days'), 1, NULL, 3, NULL, 3, NULL, NULL, '店员', '分店到货', 0),
  (17, 2, 4, 'SS', 'SS20000002', datetime('now','localtime','-1 days'), datetime('now','localtime','-1 days'), datetime('now','localtime','-1 days'), NULL, 2, 3, NULL, 3, 3, 3, '店员', '', 0),
  (18, 5, 6, 'PP', 'PP50000001', datetime('now','localtime','-1 days'), datetime('now','localtime','-1 days'), datetime('now','localtime','-1 days'), 3, NULL, 4, NULL, 4, NULL, NULL, '张三', '城北到货', 0),
  (19, 5, 6, 'SS', 'SS50000001', datetime('now','localtime','-1 days'), datetime('now','localtime','-1 days'), datetime('now','localtime','-1 days'), NULL, 3, 4, NULL, 4, 4, 4, '张三', '', 0);

INSERT INTO billline(id, mid, prodid, whid, inwhid, qty, realqty, paperqty, price, cost, batchcode, batchdate, rowflagid, stkid) VALUES
  (1, 1, 1, 1, NULL, 10, NULL, NULL, 25, 18, NULL, NULL, 1, 'A-01-01'),
  (2, 1, 3, 1, NULL, 8, NULL, NULL, 180, 130, 'PC2000010001', date('now','localtime','-30 days'), 2, 'A-01-02'),
  (3, 1, 6, 1, NULL, 6, NULL, NULL, 320, 240, 'PC2000010002', date('now','localtime','-20 days'), 3, 'A-02-01'),
  (4, 2, 2, 2, NULL, 12, NULL, NULL, 45, 30, NULL, NULL, 1, 'B-01-01'),
  (5, 3, 4, 1, NULL, 20, NULL, NULL, 35, 22, NULL, NULL, 1, 'A-03-01'),
  (6, 4, 1, 1, NULL, 2, NULL, NULL, 25, 18, NULL, NULL, 1, 'A-01-01'),
  (7, 4, 5, 1, NULL, 4, NULL, NULL, 60, 40, NULL, NULL, 2, 'A-03-02'),
  (8, 5, 2, 2, NULL, 3, NULL, NULL, 45, 30, NULL, NULL, 1, 'B-01-01'),
  (9, 6, 4, 1, NULL, -3, 17, 20, 35, 22, NULL, NULL, 1, 'A-03-01'),
  (10, 6, 5, 1, NULL, 2, 12, 10, 60, 40, NULL, NULL, 2, 'A-03-02'),
  (11, 7, 2, 2, NULL, 1, 13, 12, 45, 30, NULL, NULL, 1, 'B-01-01'),
  (12, 8, 1, 1, NULL, 5, NULL, NULL, 25, 18, NULL, NULL, 1, 'A-01-01'),
  (13, 8, 4, 1, NULL, 8, NULL, NULL, 35, 22, NULL, NULL, 2, 'A-03-01'),
  (14, 9, 3, 1, 2, 4, NULL, NULL, 180, 130, NULL, NULL, 1, 'A-01-02'),
  (15, 10, 5, 1, NULL, 6, NULL, NULL, 60, 40, NULL, NULL, 1, 'A-03-02'),
  (16, 11, 2, 2, NULL, 5, NULL, NULL, 45, 30, NULL, NULL, 1, 'B-01-01'),
  (17, 11, 6, 2, NULL, 2, NULL, NULL, 320, 240, NULL, NULL, 2, 'B-02-01'),
  (18, 12, 1, 1, NULL, 3, NULL, NULL, 25, 18, NULL, NULL, 1, 'A-01-01'),
  (19, 13, 4, 1, NULL, 4, NULL, NULL, 35, 22, NULL, NULL, 1, 'A-03-01'),
  (20, 14, 1, 1, NULL, 10, NULL, NULL, 25, 18, NULL, NULL, 1, 'A-01-01'),
  (21, 15, 2, 2, NULL, 12, NULL, NULL, 45, 30, NULL, NULL, 1, 'B-01-01'),
  (22, 16, 1, 3, NULL, 6, NULL, NULL, 25, 18, NULL, NULL, 1, 'C-01-01'),
  (23, 17, 1, 3, NULL, 2, NULL, NULL, 25, 18, NULL, NULL, 1, 'C-01-01'),
  (24, 18, 7, 4, NULL, 10, NULL, NULL, 28, 20, NULL, NULL, 1, 'N-01-01'),
  (25, 19, 8, 4, NULL, 2, NULL, NULL, 150, 110, NULL, NULL, 1, 'N-01-02');

INSERT INTO stock(rentid, chainid, whid, prodid, stkid, qty) VALUES
  (2, 3, 1, 1, 'A-01-01', 30), (2, 3, 1, 3, 'A-01-02', 12), (2, 3, 1, 4, 'A-03-01', 17), (2, 3, 1, 5, 'A-03-02', 12),
  (2, 3, 1, 6, 'A-02-01', 6), (2, 3, 2, 2, 'B-01-01', 13), (2, 3, 2, 3, 'B-01-03', 4), (2, 3, 2, 6, 'B-02-01', 2),
  (2, 4, 3, 1, 'C-01-01', 4), (5, 6, 4, 7, 'N-01-01', 10), (5, 6, 4, 8, 'N-01-02', 5);
-- shelves already made; 提取配件库存货架 (PickShelf) adds the ones the stock names but this list lacks
INSERT INTO shelf(rentid, chainid, whid, stkid) VALUES (2, 3, 1, 'A-01-01'), (2, 3, 1, 'A-01-02'), (2, 3, 2, 'B-01-01'), (5, 6, 4, 'N-01-01');

-- templates: a system label style and a system document style per bill type, two private ones of rent 2
INSERT INTO print_style(rentid, chainid, flagid, reportname, remarks, rguid, creator, reports)
  SELECT -1, 0, t.column1, t.column2 || '标签', '系统标签样式', 'sys-label-' || t.column1, 'system',
    CAST('StiReport stand-in template' || char(13,10) || 'ReportGuid=sys-label-' || t.column1 || char(13,10) || 'DataSource=Table' || char(13,10) AS BLOB)
  FROM (VALUES ('PP','采购入库'), ('PO','采购订单'), ('ST','销售退货'), ('TP','退货待处理'), ('SK','盘点调整'), ('SE','盘点清单'),
    ('SS','销售出库'), ('SM','移库'), ('SL','调出'), ('OI','其它入库'), ('OO','其它出库'), ('ET','税控'), ('KC','补打条码'),
    ('XX','货架'), ('PA','配件档案')) t;
INSERT INTO print_style(rentid, chainid, flagid, reportname, remarks, rguid, creator, reports)
  SELECT -1, 0, flagid, replace(reportname, '标签', '单据'), '系统单据样式', 'sys-bill-' || flagid, 'system',
    CAST('StiReport stand-in template' || char(13,10) || 'ReportGuid=sys-bill-' || flagid || char(13,10) || 'DataSource=Table1,Table' || char(13,10) AS BLOB)
  FROM print_style WHERE rentid = -1 AND flagid NOT IN ('KC', 'XX', 'PA');
INSERT INTO print_style(rentid, chainid, flagid, reportname, printername, remarks, rguid, creator, reports) VALUES
  (2, 3, 'PP', '采购入库标签60x40', 'Label-Printer', '本店样式', 'rent2-pp-1', 'admin',
    CAST('StiReport stand-in template' || char(13,10) || 'ReportGuid=rent2-pp-1' || char(13,10) || 'DataSource=Table' || char(13,10) AS BLOB)),
  (2, 3, 'SS', '销售单A4', '', '本店样式', 'rent2-ss-1', 'admin',
    CAST('StiReport stand-in template' || char(13,10) || 'ReportGuid=rent2-ss-1' || char(13,10) || 'DataSource=Table1,Table' || char(13,10) AS BLOB));
-- the customer statement (05, the nine-argument start): its bills print as Datatable_Report (headers) and Datatable_Report1 (lines)
INSERT INTO print_style(rentid, chainid, flagid, reportname, remarks, rguid, creator, reports) VALUES
  (-1, 0, '05', '客户对账单', '系统单据样式', 'sys-bill-05', 'system',
    CAST('StiReport stand-in template' || char(13,10) || 'ReportGuid=sys-bill-05' || char(13,10) || 'DataSource=Datatable_Report,Datatable_Report1' || char(13,10) AS BLOB));
INSERT INTO style_default(rentid, flagid, styleid) SELECT -1, flagid, min(id) FROM print_style WHERE rentid = -1 GROUP BY flagid;
INSERT INTO style_default(rentid, flagid, styleid) SELECT 2, flagid, id FROM print_style WHERE rentid = 2;

INSERT INTO sys_style(groupkey, groupname, stylename, stylecontent) VALUES
  ('PA', '配件', '配件条码60x40', CAST('StiReport stand-in template' || char(13,10) || 'ReportGuid=sys-part-60x40' || char(13,10) || 'DataSource=Table' || char(13,10) AS BLOB)),
  ('PA', '配件', '配件二维码50x25', CAST('StiReport stand-in template' || char(13,10) || 'ReportGuid=sys-part-50x25' || char(13,10) || 'DataSource=Table' || char(13,10) AS BLOB)),
  ('XX', '货架', '货架标签80x50', CAST('StiReport stand-in template' || char(13,10) || 'ReportGuid=sys-shelf-80x50' || char(13,10) || 'DataSource=Table' || char(13,10) AS BLOB));

INSERT INTO sysconfig VALUES ('printversion', '1.0.0.0'), ('printurl', 'http://127.0.0.1/BarCode/update.zip');

-- bill headers: ID first (the forms hide column 0 and read it as the bill id)
CREATE VIEW v_master AS
SELECT b.id AS ID, b.rentid, b.chainid, b.billtype, b.docno AS 单号, b.billdate AS 开单日期, b.billdate AS 单据日期, b.indate AS 入库日期,
  w.name AS 仓库, ven.name AS 供应商名称, cu.name AS 客户名称, coalesce(ven.pycode, cu.pycode) AS customerpycode, pa.name AS 结算方式,
  ro.name AS 线路, b.creator AS 建立人名称, b.remarks AS 备注
FROM bill b LEFT JOIN warehouse w ON w.id = b.whid LEFT JOIN vendor ven ON ven.id = b.vendorid LEFT JOIN customer cu ON cu.id = b.customerid
  LEFT JOIN payment pa ON pa.id = b.paymentid LEFT JOIN route ro ON ro.id = b.routeid;

-- bill lines as labels: the Chinese columns show in the grids, the ASCII ones are read by the code
CREATE VIEW v_detail AS
SELECT l.id AS detailId, l.mid, b.rentid, b.chainid, b.billtype, b.docno AS 单号, p.code AS 配件编码, p.name AS 配件名称, p.spec AS 规格,
  p.drawingno AS 图号, p.brand AS 品牌, p.address AS 产地, p.fitcar AS 适用车型, p.unitname AS 单位, p.barcode AS 基本条码,
  p.barcode || printf('%03d', p.packnum) AS 条形码, printf('%03d', p.packnum) AS 包装数, l.qty AS 数量, l.qty AS 入库数, w.name AS 仓库,
  l.stkid AS 货位, l.printnum AS 已打印数, CASE WHEN l.printnum > 0 THEN '已打印' ELSE '未打印' END AS 状态, l.batchcode AS 批次条码,
  l.batchdate AS 批次时间, (abs(l.qty) + max(p.packnum, 1) - 1) / max(p.packnum, 1) AS 打印张数, p.id AS prodid, p.code AS prodcode,
  l.whid, l.whid AS wid, l.whid AS outwhid, l.inwhid, l.stkid, p.packnum AS bznumber, l.qty, l.realqty, l.paperqty, l.qty AS printNumber,
  l.qty AS lqty, l.qty AS printNumberBatch, p.isbatchcontrol AS isbatchcontrol_, l.batchcode, l.rowflagid
FROM billline l JOIN bill b ON b.id = l.mid JOIN product p ON p.id = l.prodid LEFT JOIN warehouse w ON w.id = l.whid;

-- the part archive (typeid PA), one row per part and chain of its tenant
CREATE VIEW v_part AS
SELECT p.id AS prodid, c.rentid, c.chainid, p.code AS 配件编码, p.name AS 配件名称, p.spec AS 规格, p.drawingno AS 图号, p.brand AS 品牌,
  p.address AS 产地, p.fitcar AS 适用车型, p.unitname AS 单位, p.barcode AS 基本条码, p.barcode || printf('%03d', p.packnum) AS 条形码,
  printf('%03d', p.packnum) AS 包装数, 1 AS 打印张数, p.code AS prodcode, p.packnum AS bznumber
FROM product p JOIN chain c ON c.rentid = p.rentid;

CREATE VIEW v_stock AS
SELECT s.id, s.rentid, s.chainid, w.name AS 仓库, s.stkid AS 货位, p.code AS 配件编码, p.name AS 配件名称, p.spec AS 规格, p.brand AS 品牌,
  p.address AS 产地, p.fitcar AS 适用车型, p.barcode AS 基本条码, p.barcode || printf('%03d', p.packnum) AS 条形码,
  printf('%03d', p.packnum) AS 包装数, s.qty AS 库存数量, CASE WHEN s.isreplay = 1 THEN '是' ELSE '否' END AS 已打印, 1 AS 打印张数,
  p.id AS prodid, p.code AS prodcode, s.whid, s.stkid, p.packnum AS bznumber
FROM stock s JOIN product p ON p.id = s.prodid JOIN warehouse w ON w.id = s.whid;

CREATE VIEW v_shelf AS
SELECT sh.id, sh.rentid, sh.chainid, w.name AS 仓库, sh.stkid AS 货位, 1 AS 打印张数, sh.whid, sh.stkid
FROM shelf sh JOIN warehouse w ON w.id = sh.whid;

-- audited sales documents for invoicing (EnsureTheDocking filters these by bare column names)
CREATE VIEW v_ensure AS
SELECT b.id AS Id, b.rentid, b.chainid, b.billtype AS dnotype,
  CASE b.billtype WHEN 'SS' THEN '销售单' WHEN 'ST' THEN '销售退货' WHEN 'SL' THEN '调出单' ELSE b.billtype END AS Type,
  b.docno, cu.name AS custname, cu.id AS customerid, cu.code AS customercode, d.name AS MDELIVENAME, b.deliverid,
  b.billdate AS createrdate, b.auditdate AS AUDITDATE, pa.name AS Mpaymentname, b.paymentid AS Paymentid,
  (SELECT sum(qty * price) FROM billline WHERE mid = b.id) AS TLAMT, b.decamt,
  (SELECT sum(qty * price) FROM billline WHERE mid = b.id) - b.decamt AS AUTAMT,
  (SELECT sum(qty * cost) FROM billline WHERE mid = b.id) AS TLFAMT, b.creator AS EMPNAME, b.remarks, cu.taxpayerno,
  cu.invoiceunit, cu.invoice_addr, cu.invoice_tel, cu.finance_tel, cu.invoice_bank, cu.invoice_bankno, b.hastax AS HASTAX, b.ticketno
FROM bill b LEFT JOIN customer cu ON cu.id = b.customerid LEFT JOIN deliver d ON d.id = b.deliverid LEFT JOIN payment pa ON pa.id = b.paymentid
WHERE b.billtype IN ('SS', 'ST', 'SL') AND b.auditdate IS NOT NULL;
