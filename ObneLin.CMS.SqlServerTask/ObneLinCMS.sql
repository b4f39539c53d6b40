-- ObneLin CMS: schema and seed rows for a fresh install (SQL Server T-SQL).
-- Columns follow the SQL in ObneLin.CMS.SqlServerTask/src and the models in ObneLin.CMS.Model/src.

-- ---------------------------------------------------------------- sites, admins, roles
CREATE TABLE t_website (
    id INT IDENTITY(1,1) PRIMARY KEY,
    site_name NVARCHAR(100),
    site_title NVARCHAR(200),
    subtitle NVARCHAR(200),
    site_url NVARCHAR(255),
    site_domain NVARCHAR(255),
    site_keyword NVARCHAR(500),
    site_email NVARCHAR(100),
    site_copyright NVARCHAR(1000),
    sitedescription NVARCHAR(1000),
    tblogscount INT NOT NULL DEFAULT 0,
    yBlogsCount INT NOT NULL DEFAULT 0,
    AllBlogCount INT NOT NULL DEFAULT 0,
    CommentCount INT NOT NULL DEFAULT 0,
    UserCount INT NOT NULL DEFAULT 0,
    Score_Login INT NOT NULL DEFAULT 0,
    Score_Post INT NOT NULL DEFAULT 0,
    Score_Comment INT NOT NULL DEFAULT 0,
    Score_DelPost INT NOT NULL DEFAULT 0,
    Score_Reg INT NOT NULL DEFAULT 0,
    is_enreg INT NOT NULL DEFAULT 0,
    site_friends NVARCHAR(MAX),
    log_count INT NOT NULL DEFAULT 0,
    comment_count INT NOT NULL DEFAULT 0,
    message_count INT NOT NULL DEFAULT 0,
    user_count INT NOT NULL DEFAULT 0,
    reg_text NVARCHAR(MAX),
    lockip NVARCHAR(2000),
    is_code_reg INT NOT NULL DEFAULT 0,
    is_code_login INT NOT NULL DEFAULT 0,
    is_code_comment INT NOT NULL DEFAULT 0,
    is_code_addblog INT NOT NULL DEFAULT 0,
    sitecount INT NOT NULL DEFAULT 0,
    ischeck INT NOT NULL DEFAULT 0,
    watersetting NVARCHAR(500) NOT NULL DEFAULT '',
    sitedir NVARCHAR(100) NOT NULL DEFAULT '',
    parentid INT NOT NULL DEFAULT 0,
    parentpath NVARCHAR(255) NOT NULL DEFAULT '',
    orderid INT NOT NULL DEFAULT 0,
    title NVARCHAR(200)
)
GO
CREATE TABLE t_admin (
    ID INT IDENTITY(1,1) PRIMARY KEY,
    username NVARCHAR(50) NOT NULL DEFAULT '',
    password NVARCHAR(50) NOT NULL DEFAULT '',
    lastloginip NVARCHAR(50),
    lastlogintime DATETIME,
    logintimes INT NOT NULL DEFAULT 0,
    roleid INT NOT NULL DEFAULT 0,
    truename NVARCHAR(50),
    siteid INT NOT NULL DEFAULT 0,
    depart NVARCHAR(100) NOT NULL DEFAULT '',
    orderid INT NOT NULL DEFAULT 0,
    UserType INT NOT NULL DEFAULT 0
)
GO
CREATE TABLE t_roles (
    RoleID INT IDENTITY(1,1) PRIMARY KEY,
    Description NVARCHAR(100)
)
GO
CREATE TABLE t_permissioncatagory (
    CategoryID INT NOT NULL PRIMARY KEY,
    Description NVARCHAR(100)
)
GO
CREATE TABLE t_permissions (
    PermissionID INT IDENTITY(1,1) PRIMARY KEY,
    Description NVARCHAR(100),
    CategoryID INT NOT NULL DEFAULT 0
)
GO

-- ---------------------------------------------------------------- channels, classes, articles
CREATE TABLE t_channel (
    ChannelID INT IDENTITY(1,1) PRIMARY KEY,
    orders INT NOT NULL DEFAULT 0,
    ColorModes INT NOT NULL DEFAULT 0,
    FontModes INT NOT NULL DEFAULT 0,
    ChannelName NVARCHAR(50),
    Caption NVARCHAR(500),
    ChannelDir NVARCHAR(50),
    StopChannel INT NOT NULL DEFAULT 0,
    IsHidden INT NOT NULL DEFAULT 0,
    LinkTarget INT NOT NULL DEFAULT 0,
    ChannelType INT NOT NULL DEFAULT 0,
    ChannelUrl NVARCHAR(255),
    modules INT NOT NULL DEFAULT 0,
    ModuleName NVARCHAR(100),
    BindDomain INT NOT NULL DEFAULT 0,
    DomainName NVARCHAR(255),
    DomainPath NVARCHAR(255),
    ChannelSkin INT NOT NULL DEFAULT 0,
    IsCreateHtml INT NOT NULL DEFAULT 0,
    HtmlExtName NVARCHAR(20),
    StopUpload INT NOT NULL DEFAULT 0,
    MaxFileSize INT NOT NULL DEFAULT 0,
    UpFileType NVARCHAR(255),
    IsAuditing INT NOT NULL DEFAULT 0,
    AppearGrade INT NOT NULL DEFAULT 0,
    PostGrade INT NOT NULL DEFAULT 0,
    LeastString INT NOT NULL DEFAULT 0,
    MaxString INT NOT NULL DEFAULT 0,
    PaginalNum INT NOT NULL DEFAULT 0,
    LeastHotHist INT NOT NULL DEFAULT 0,
    Channel_Setting NVARCHAR(MAX),
    listpagenames NVARCHAR(255),
    contentpagenames NVARCHAR(255),
    specialpagenames NVARCHAR(255),
    setEditor NVARCHAR(50),
    siteid INT NOT NULL DEFAULT 0
)
GO
-- ClassID is assigned by the app (max(ClassID)+1), so no IDENTITY.
CREATE TABLE t_class (
    ClassID INT NOT NULL PRIMARY KEY,
    ChannelID INT NOT NULL DEFAULT 0,
    ClassName NVARCHAR(100),
    ClassType INT NOT NULL DEFAULT 0,
    OpenType INT NOT NULL DEFAULT 0,
    ParentID INT NOT NULL DEFAULT 0,
    ParentPath NVARCHAR(255) NOT NULL DEFAULT '',
    Depth INT NOT NULL DEFAULT 0,
    RootID INT NOT NULL DEFAULT 0,
    Child INT NOT NULL DEFAULT 0,
    arrChildID NVARCHAR(MAX),
    PrevID INT NOT NULL DEFAULT 0,
    NextID INT NOT NULL DEFAULT 0,
    OrderID INT NOT NULL DEFAULT 0,
    Readme NVARCHAR(MAX),
    Setting INT NOT NULL DEFAULT 0,
    LinkUrl NVARCHAR(255),
    ClassPicUrl NVARCHAR(255),
    ClassDir NVARCHAR(100),
    ParentDir NVARCHAR(MAX),
    SkinID INT NOT NULL DEFAULT 0,
    TemplateID INT NOT NULL DEFAULT 0,
    ShowOnTop INT NOT NULL DEFAULT 0,
    ShowOnIndex INT NOT NULL DEFAULT 0,
    IsElite INT NOT NULL DEFAULT 0,
    EnableAdd INT NOT NULL DEFAULT 0,
    EnableProtect INT NOT NULL DEFAULT 0,
    MaxPerPage INT NOT NULL DEFAULT 0,
    DefaultItemTemplate INT NOT NULL DEFAULT 0,
    DefaultItemSkin INT NOT NULL DEFAULT 0,
    ItemListOrderType INT NOT NULL DEFAULT 0,
    ItemOpenType INT NOT NULL DEFAULT 0,
    ItemCount INT NOT NULL DEFAULT 0,
    ClassPurview INT NOT NULL DEFAULT 0,
    EnableComment INT NOT NULL DEFAULT 0,
    CheckComment INT NOT NULL DEFAULT 0,
    PresentExp INT NOT NULL DEFAULT 0,
    listpagetemplate NVARCHAR(255),
    contentpagetemplate NVARCHAR(255),
    contentpageformat NVARCHAR(100),
    ListNavigation NVARCHAR(MAX),
    ContentNavigation NVARCHAR(MAX),
    siteid INT NOT NULL DEFAULT 0
)
GO
CREATE TABLE t_article (
    ID INT IDENTITY(1,1) PRIMARY KEY,
    Title NVARCHAR(255),
    SubTitle NVARCHAR(255),
    forecolor NVARCHAR(20),
    Content NVARCHAR(MAX),
    Author NVARCHAR(50),
    source NVARCHAR(100),
    link NVARCHAR(255),
    UserID INT NOT NULL DEFAULT 0,
    addtime DATETIME,
    ClassID INT NOT NULL DEFAULT 0,
    IpAddress NVARCHAR(50),
    IsHide INT NOT NULL DEFAULT 0,
    iscomment INT NOT NULL DEFAULT 0,
    showword INT NOT NULL DEFAULT 0,
    CatagoryID INT NOT NULL DEFAULT 0,
    TotalViews INT NOT NULL DEFAULT 0,
    IsTop INT NOT NULL DEFAULT 0,
    imgFile NVARCHAR(255),
    type INT NOT NULL DEFAULT 0,
    tagid NVARCHAR(100),
    tagname NVARCHAR(255),
    ClassName NVARCHAR(100),
    isbest INT NOT NULL DEFAULT 0,
    ischeck INT NOT NULL DEFAULT 0,
    catagoryname NVARCHAR(100),
    ispic INT NOT NULL DEFAULT 0,
    flash INT NOT NULL DEFAULT 0,
    commend INT NOT NULL DEFAULT 0,
    html INT NOT NULL DEFAULT 0,
    filename NVARCHAR(255),
    lastmodifytime DATETIME,
    head INT NOT NULL DEFAULT 0,
    keyword NVARCHAR(255),
    specialid INT NOT NULL DEFAULT 0,
    siteid INT NOT NULL DEFAULT 0,
    Editor NVARCHAR(50),
    commenthits INT NOT NULL DEFAULT 0,
    orderid INT NOT NULL DEFAULT 0,
    hits INT NOT NULL DEFAULT 0,
    -- read by the {flycms:article} tag only (IndexPage.cs, ContentPage.cs)
    docid INT NOT NULL DEFAULT 0,
    cid INT NOT NULL DEFAULT 0,
    cname NVARCHAR(100),
    click INT NOT NULL DEFAULT 0,
    thumbnail NVARCHAR(255),
    topclick INT NOT NULL DEFAULT 0,
    tread INT NOT NULL DEFAULT 0,
    color NVARCHAR(20),
    intro NVARCHAR(1000),
    username NVARCHAR(50),
    path NVARCHAR(255)
)
GO
CREATE TABLE t_comment (
    id INT IDENTITY(1,1) PRIMARY KEY,
    articleId INT NOT NULL DEFAULT 0,
    GoodsId NVARCHAR(50),
    UserName NVARCHAR(50),
    addtime DATETIME,
    commenttime DATETIME,
    commentgrade NVARCHAR(10),
    content NVARCHAR(MAX),
    commentcont NVARCHAR(MAX),
    State NVARCHAR(10),
    AuditState NVARCHAR(10),
    audittime DATETIME,
    auditid NVARCHAR(50),
    IpAddress NVARCHAR(50),
    type INT NOT NULL DEFAULT 0
)
GO
CREATE TABLE t_special (
    SpecialID INT IDENTITY(1,1) PRIMARY KEY,
    ChannelID INT DEFAULT 0,
    SpecialName NVARCHAR(100),
    Topicformat NVARCHAR(255),
    Readme NVARCHAR(MAX),
    orders INT NOT NULL DEFAULT 0,
    Reopen INT DEFAULT 0,
    SpecialDir NVARCHAR(100),
    ChangeLink INT DEFAULT 0,
    SpecialUrl NVARCHAR(255),
    isUpdate INT DEFAULT 0,
    PicUrl NVARCHAR(255),
    specialtemplate NVARCHAR(255),
    ClassID INT NOT NULL DEFAULT 0,
    siteid INT NOT NULL DEFAULT 0,
    ParentID INT NOT NULL DEFAULT 0,
    orderid INT NOT NULL DEFAULT 0,
    Note NVARCHAR(500)
)
GO
CREATE TABLE t_specialclass (
    ClassID INT IDENTITY(1,1) PRIMARY KEY,
    ClassName NVARCHAR(100),
    Note NVARCHAR(500),
    TemplateID NVARCHAR(50),
    OrderID INT NOT NULL DEFAULT 0,
    AddDate DATETIME
)
GO
CREATE TABLE t_keyword (
    keyID INT IDENTITY(1,1) PRIMARY KEY,
    KeyWord NVARCHAR(100)
)
GO

-- ---------------------------------------------------------------- ads, placards, links, votes, forms
CREATE TABLE t_adplace (
    boardid INT IDENTITY(1,1) PRIMARY KEY,
    BoardName NVARCHAR(100),
    Readme NVARCHAR(500),
    AdRate INT NOT NULL DEFAULT 0,
    FileName NVARCHAR(255),
    Maxads INT NOT NULL DEFAULT 0,
    useup INT NOT NULL DEFAULT 0,
    SiteID INT NOT NULL DEFAULT 0,
    title NVARCHAR(100),
    orderid INT NOT NULL DEFAULT 0
)
GO
CREATE TABLE t_adlist (
    id INT IDENTITY(1,1) PRIMARY KEY,
    boardid INT NOT NULL DEFAULT 0,
    title NVARCHAR(200),
    url NVARCHAR(255),
    picurl NVARCHAR(255),
    Readme NVARCHAR(500),
    AdCode NVARCHAR(MAX),
    height INT NOT NULL DEFAULT 0,
    width INT NOT NULL DEFAULT 0,
    topmargin INT NOT NULL DEFAULT 0,
    sidemargin INT NOT NULL DEFAULT 0,
    startime DATETIME,
    Type INT NOT NULL DEFAULT 0,
    isFlash INT NOT NULL DEFAULT 0,
    IsLock INT NOT NULL DEFAULT 0,
    SiteID INT NOT NULL DEFAULT 0,
    orderid INT NOT NULL DEFAULT 0
)
GO
CREATE TABLE t_placard (
    ID INT IDENTITY(1,1) PRIMARY KEY,
    title NVARCHAR(200),
    Content NVARCHAR(MAX),
    AddTime DATETIME,
    siteid INT NOT NULL DEFAULT 0,
    orderid INT NOT NULL DEFAULT 0
)
GO
CREATE TABLE t_links (
    id INT IDENTITY(1,1) PRIMARY KEY,
    title NVARCHAR(100),
    url NVARCHAR(255),
    logo NVARCHAR(255),
    orderid INT NOT NULL DEFAULT 0,
    ispass INT NOT NULL DEFAULT 0,
    issys INT NOT NULL DEFAULT 0,
    username NVARCHAR(50),
    siteid INT NOT NULL DEFAULT 0
)
GO
CREATE TABLE t_vote (
    voteid INT IDENTITY(1,1) PRIMARY KEY,
    votetitle NVARCHAR(200),
    vote NVARCHAR(1000) NOT NULL DEFAULT '',
    votenum NVARCHAR(1000) NOT NULL DEFAULT '',
    flag INT NOT NULL DEFAULT 0,
    votetype INT NOT NULL DEFAULT 0
)
GO
CREATE TABLE t_customform (
    ID INT IDENTITY(1,1) PRIMARY KEY,
    FormName NVARCHAR(100),
    TableName NVARCHAR(100),
    Description NVARCHAR(500),
    Template NVARCHAR(MAX),
    Status INT DEFAULT 0,
    -- filtered by FormList.aspx.cs:104,108, never written
    siteid INT NOT NULL DEFAULT 0,
    specialname NVARCHAR(100)
)
GO
CREATE TABLE t_customform_item (
    id INT IDENTITY(1,1) PRIMARY KEY,
    orderid INT NOT NULL DEFAULT 0,
    formid INT NOT NULL DEFAULT 0,
    itemname NVARCHAR(100),
    fieldname NVARCHAR(100),
    itemtype NVARCHAR(50),
    defaultvalue NVARCHAR(500),
    isnotnull INT NOT NULL DEFAULT 0,
    itemsize INT DEFAULT 0,
    islock INT NOT NULL DEFAULT 0,
    prompt NVARCHAR(500),
    selectitem NVARCHAR(MAX),
    addtime DATETIME
)
GO

-- ---------------------------------------------------------------- downloads, photos
CREATE TABLE t_download (
    SoftID INT IDENTITY(1,1) PRIMARY KEY,
    SiteID INT NOT NULL DEFAULT 0,
    SoftName NVARCHAR(200),
    SoftVerSion NVARCHAR(50),
    KeyWords NVARCHAR(255),
    SoftType NVARCHAR(50),
    Languages NVARCHAR(50),
    RunSystem NVARCHAR(255),
    Impower NVARCHAR(50),
    Size NVARCHAR(50),
    Star NVARCHAR(20),
    HomePage NVARCHAR(255),
    Contact NVARCHAR(255),
    Author NVARCHAR(100),
    Origin NVARCHAR(255),
    SoftTime DATETIME,
    SoftPrice DECIMAL(18,2) NOT NULL DEFAULT 0,
    AllHits INT NOT NULL DEFAULT 0,
    DayHits INT NOT NULL DEFAULT 0,
    MonthHits INT NOT NULL DEFAULT 0,
    WeekHits INT NOT NULL DEFAULT 0,
    DownCount INT NOT NULL DEFAULT 0,
    Creater NVARCHAR(50),
    Decode NVARCHAR(50),
    Good INT NOT NULL DEFAULT 0,
    bad INT NOT NULL DEFAULT 0,
    IsTop INT NOT NULL DEFAULT 0,
    Commend INT NOT NULL DEFAULT 0,
    Head INT NOT NULL DEFAULT 0,
    Flash INT NOT NULL DEFAULT 0,
    State INT NOT NULL DEFAULT 0,
    ClassID INT NOT NULL DEFAULT 0,
    ChannelID INT NOT NULL DEFAULT 0,
    SpecialID INT NOT NULL DEFAULT 0,
    Points INT NOT NULL DEFAULT 0,
    DownUrls NVARCHAR(MAX),
    Introduction NVARCHAR(MAX),
    Anti_virus NVARCHAR(50),
    TemplateID NVARCHAR(50),
    WapTemplateID NVARCHAR(50),
    Permissions NVARCHAR(255),
    GroupID INT NOT NULL DEFAULT 0,
    ChargeType INT NOT NULL DEFAULT 0,
    PitchTime INT NOT NULL DEFAULT 0,
    CreaterID INT NOT NULL DEFAULT 0,
    ModifyDate DATETIME,
    PicUrl NVARCHAR(255)
)
GO
CREATE TABLE t_photoalbums (
    id INT IDENTITY(1,1) PRIMARY KEY,
    Title NVARCHAR(200),
    Content NVARCHAR(MAX),
    Author NVARCHAR(50),
    source NVARCHAR(100),
    UserID INT NOT NULL DEFAULT 0,
    PostDate DATETIME,
    ClassID INT NOT NULL DEFAULT 0,
    IpAddress NVARCHAR(50),
    IsHide INT NOT NULL DEFAULT 0,
    IsComment INT NOT NULL DEFAULT 0,
    catagoryid INT NOT NULL DEFAULT 0,
    TotalViews INT NOT NULL DEFAULT 0,
    IsTop INT NOT NULL DEFAULT 0,
    FileName NVARCHAR(255),
    CommentHits INT NOT NULL DEFAULT 0,
    type INT NOT NULL DEFAULT 0,
    fname NVARCHAR(255),
    TagID NVARCHAR(100),
    TagName NVARCHAR(255),
    classname NVARCHAR(100),
    isbest INT NOT NULL DEFAULT 0,
    ischeck INT NOT NULL DEFAULT 0,
    filepath NVARCHAR(255),
    fileext NVARCHAR(20),
    filesize INT NOT NULL DEFAULT 0,
    photo_width NVARCHAR(20),
    photo_height NVARCHAR(20),
    catagoryname NVARCHAR(100),
    flash INT NOT NULL DEFAULT 0,
    commend INT NOT NULL DEFAULT 0,
    head INT NOT NULL DEFAULT 0,
    keyword NVARCHAR(255),
    specialid INT NOT NULL DEFAULT 0,
    imgfile NVARCHAR(255),
    simgfile NVARCHAR(255),
    siteid INT NOT NULL DEFAULT 0
)
GO
-- no classid/flash/commend here: Builder.cs:57-79 joins t_photo and t_photoalbums unqualified
CREATE TABLE t_photo (
    id INT IDENTITY(1,1) PRIMARY KEY,
    albumsid INT NOT NULL DEFAULT 0,
    Title NVARCHAR(200),
    Content NVARCHAR(MAX),
    PostDate DATETIME,
    IpAddress NVARCHAR(50),
    TotalViews INT NOT NULL DEFAULT 0,
    FileName NVARCHAR(255),
    fname NVARCHAR(255),
    filepath NVARCHAR(255),
    fileext NVARCHAR(20),
    filesize INT NOT NULL DEFAULT 0,
    photo_width NVARCHAR(20),
    photo_height NVARCHAR(20),
    imgfile NVARCHAR(255),
    simgfile NVARCHAR(255),
    siteid INT NOT NULL DEFAULT 0,
    hits INT NOT NULL DEFAULT 0
)
GO

-- ---------------------------------------------------------------- shop: goods
-- no Weight/BuyNumber here: dbt_OrderCart.cs:400 joins v_OrderCart with t_goods unqualified
CREATE TABLE t_goods (
    GoodsId INT IDENTITY(1,1) PRIMARY KEY,
    GoodsName NVARCHAR(200),
    GoodsSn NVARCHAR(50),
    pym NVARCHAR(100),
    GoodsType INT NOT NULL DEFAULT 0,
    BrandId INT NOT NULL DEFAULT 0,
    GoodsNumber INT NOT NULL DEFAULT 0,
    NormalPrice DECIMAL(18,2) NOT NULL DEFAULT 0,
    VipPrice DECIMAL(18,2) NOT NULL DEFAULT 0,
    BalanceType INT NOT NULL DEFAULT 0,
    BalancePrice DECIMAL(18,2) NOT NULL DEFAULT 0,
    GoodsWeight INT NOT NULL DEFAULT 0,
    Place NVARCHAR(100),
    Format NVARCHAR(100),
    Book INT NOT NULL DEFAULT 0,
    IsTop INT NOT NULL DEFAULT 0,
    IsBest INT NOT NULL DEFAULT 0,
    IsNew INT NOT NULL DEFAULT 0,
    IsHot INT NOT NULL DEFAULT 0,
    IsScore INT NOT NULL DEFAULT 0,
    Sort INT NOT NULL DEFAULT 0,
    GoodsInfo NVARCHAR(MAX),
    OtherInfo NVARCHAR(MAX),
    Keywords NVARCHAR(255),
    Creater NVARCHAR(50),
    CreateDate DATETIME,
    UserName NVARCHAR(50),
    IsCheck INT NOT NULL DEFAULT 0,
    IsDel INT NOT NULL DEFAULT 0,
    CommentsCount INT NOT NULL DEFAULT 0,
    ViewCount INT NOT NULL DEFAULT 0,
    ClassId INT NOT NULL DEFAULT 0,
    ShopId INT NOT NULL DEFAULT 0,
    assume INT NOT NULL DEFAULT 0,
    SellCount INT NOT NULL DEFAULT 0,
    modifydate DATETIME,
    LogUrl NVARCHAR(255),
    LogPicName NVARCHAR(255),
    Special INT NOT NULL DEFAULT 0,
    SpecialBegin DATETIME,
    SpecialEnd DATETIME,
    SpecialPrice DECIMAL(18,2) NOT NULL DEFAULT 0
)
GO
CREATE TABLE t_goodsattr (
    goods_attr_id INT IDENTITY(1,1) PRIMARY KEY,
    goods_id INT NOT NULL DEFAULT 0,
    attr_id INT NOT NULL DEFAULT 0,
    attr_value NVARCHAR(1000)
)
GO
CREATE TABLE t_attribute (
    attr_id INT IDENTITY(1,1) PRIMARY KEY,
    attr_name NVARCHAR(100),
    attr_input_type INT NOT NULL DEFAULT 0,
    attr_type INT NOT NULL DEFAULT 0,
    attr_values NVARCHAR(MAX),
    sort_order INT NOT NULL DEFAULT 0
)
GO
CREATE TABLE t_brand (
    BrandId INT IDENTITY(1,1) PRIMARY KEY,
    BrandName NVARCHAR(100),
    BrandLogo NVARCHAR(255),
    BrandDesc NVARCHAR(MAX),
    SortOrder INT NOT NULL DEFAULT 0,
    IsShow INT NOT NULL DEFAULT 0,
    goodstype NVARCHAR(100),
    Modifier NVARCHAR(50),
    ModifyDate DATETIME
)
GO
CREATE TABLE t_brandclass (
    ID INT IDENTITY(1,1) PRIMARY KEY,
    BrandID INT NOT NULL DEFAULT 0,
    ClassID INT NOT NULL DEFAULT 0,
    CreateDateTime DATETIME
)
GO
CREATE TABLE t_pic (
    id INT IDENTITY(1,1) PRIMARY KEY,
    goods_type INT NOT NULL DEFAULT 0,
    goods_id NVARCHAR(50),
    up_data DATETIME,
    up_user NVARCHAR(50),
    title NVARCHAR(200),
    introduce NVARCHAR(MAX),
    url NVARCHAR(255),
    ischeck INT NOT NULL DEFAULT 0,
    pic_name NVARCHAR(255),
    status INT NOT NULL DEFAULT 0
)
GO
CREATE TABLE t_board (
    id INT IDENTITY(1,1) PRIMARY KEY,
    title NVARCHAR(200),
    content NVARCHAR(MAX),
    AddTime DATETIME,
    ClassId NVARCHAR(50),
    EndDate DATETIME
)
GO
CREATE TABLE t_goods_log (
    LogID INT IDENTITY(1,1) PRIMARY KEY,
    LogType INT NOT NULL DEFAULT 0,
    LogInfo NVARCHAR(MAX),
    UserName NVARCHAR(50),
    OperDate DATETIME,
    LogMode INT NOT NULL DEFAULT 0,
    GoodsID NVARCHAR(50),
    UserIP NVARCHAR(50),
    GoodsType INT NOT NULL DEFAULT 0
)
GO

-- ---------------------------------------------------------------- shop: orders, cart, shipping
CREATE TABLE t_order (
    ID INT IDENTITY(1,1) PRIMARY KEY,
    OrderId NVARCHAR(50) NOT NULL DEFAULT '',
    CustomerId NVARCHAR(50),
    OrderStatus INT NOT NULL DEFAULT 0,
    ShippingStatus INT NOT NULL DEFAULT 0,
    PayStatus INT NOT NULL DEFAULT 0,
    Consignee NVARCHAR(50),
    Conty INT NOT NULL DEFAULT 0,
    City INT NOT NULL DEFAULT 0,
    District INT NOT NULL DEFAULT 0,
    Address NVARCHAR(255),
    PostCode NVARCHAR(20),
    Tel NVARCHAR(50),
    Mobile NVARCHAR(50),
    Email NVARCHAR(100),
    ShippingId INT NOT NULL DEFAULT 0,
    ShippingName NVARCHAR(100),
    ShippingFee DECIMAL(18,2) NOT NULL DEFAULT 0,
    PayId INT NOT NULL DEFAULT 0,
    PayName NVARCHAR(100),
    PayType INT NOT NULL DEFAULT 0,
    OrderPrice DECIMAL(18,2) NOT NULL DEFAULT 0,
    OrderPS NVARCHAR(MAX),
    CreateDate DATETIME,
    Creater NVARCHAR(50),
    ConfirmDate DATETIME,
    Confirmer NVARCHAR(50),
    PayDate DATETIME,
    ShippingDate DATETIME,
    InvoiceInfo NVARCHAR(MAX),
    IsInvoice INT NOT NULL DEFAULT 0,
    InvoiceTax DECIMAL(18,2) NOT NULL DEFAULT 0,
    OrderBalance DECIMAL(18,2) NOT NULL DEFAULT 0,
    BalanceType INT NOT NULL DEFAULT 0,
    BalanceValue DECIMAL(18,2) NOT NULL DEFAULT 0,
    OrderFrom INT NOT NULL DEFAULT 0,
    Integral INT NOT NULL DEFAULT 0,
    HandlingCharge DECIMAL(18,2) NOT NULL DEFAULT 0,
    Booker NVARCHAR(50),
    BookerMobile NVARCHAR(50),
    BookerAddress NVARCHAR(255),
    ShipFeePayType INT NOT NULL DEFAULT 0,
    OperRemark NVARCHAR(MAX),
    ShipOrderCode NVARCHAR(100),
    ShopId NVARCHAR(50),
    IsNeedCard INT NOT NULL DEFAULT 0,
    IsHaveCard INT NOT NULL DEFAULT 0,
    SwitchCity INT NOT NULL DEFAULT 0,
    Water NVARCHAR(100),
    LogistShipFee DECIMAL(18,2) NOT NULL DEFAULT 0,
    SuccessDate DATETIME
)
GO
CREATE TABLE t_ordergoods (
    ID INT IDENTITY(1,1) PRIMARY KEY,
    OrderId NVARCHAR(50),
    ShopId NVARCHAR(50),
    GoodsId NVARCHAR(50),
    GoodsName NVARCHAR(200),
    GoodSn NVARCHAR(50),
    GoodsNumber INT NOT NULL DEFAULT 0,
    MarketPrice DECIMAL(18,2) NOT NULL DEFAULT 0,
    GoodsPrice DECIMAL(18,2) NOT NULL DEFAULT 0,
    GoodsProperty NVARCHAR(500),
    BuyNumber INT NOT NULL DEFAULT 0,
    Weight INT NOT NULL DEFAULT 0,
    ActId INT NOT NULL DEFAULT 0,
    ActDesc NVARCHAR(255)
)
GO
CREATE TABLE t_ordercart (
    ID INT IDENTITY(1,1) PRIMARY KEY,
    ShopId NVARCHAR(50),
    UserId NVARCHAR(50),
    GoodsId NVARCHAR(50),
    GoodsProperty NVARCHAR(500),
    BuyNumber INT NOT NULL DEFAULT 0,
    CreateDate DATETIME
)
GO
-- the cart joined with its goods, GoodsPrice is the special price while Special=1
CREATE VIEW v_OrderCart AS
SELECT c.ID, c.ShopId, c.UserId, c.GoodsId,
       g.GoodsName, g.GoodsSn, g.GoodsNumber,
       g.NormalPrice AS MarketPrice,
       CASE WHEN g.Special = 1 THEN g.SpecialPrice ELSE g.VipPrice END AS GoodsPrice,
       c.GoodsProperty, c.BuyNumber,
       g.GoodsWeight AS Weight,
       g.Special AS special,
       c.CreateDate
FROM t_ordercart c INNER JOIN t_goods g ON c.GoodsId = g.GoodsId
GO
CREATE TABLE t_orderlog (
    ID INT IDENTITY(1,1) PRIMARY KEY,
    OrderId NVARCHAR(50),
    OrderStatus NVARCHAR(10),
    ShippingStatus NVARCHAR(10),
    PayStatus NVARCHAR(10),
    LogContent NVARCHAR(MAX),
    LogUser NVARCHAR(50),
    LogDate DATETIME,
    RecordType INT NOT NULL DEFAULT 0
)
GO
CREATE TABLE t_shipmode (
    ModeID INT IDENTITY(1,1) PRIMARY KEY,
    Name NVARCHAR(100),
    Weight INT NOT NULL DEFAULT 0,
    AddWeight INT NOT NULL DEFAULT 0,
    Price DECIMAL(18,2) NOT NULL DEFAULT 0,
    AddPrice DECIMAL(18,2) NOT NULL DEFAULT 0,
    Disabled INT NOT NULL DEFAULT 0,
    Gateway INT NOT NULL DEFAULT 0,
    Rate FLOAT NOT NULL DEFAULT 0,
    Type INT NOT NULL DEFAULT 0,
    Protect INT NOT NULL DEFAULT 0,
    Protect_Rate FLOAT NOT NULL DEFAULT 0,
    MinPrice DECIMAL(18,2) NOT NULL DEFAULT 0,
    MaxPrice DECIMAL(18,2) NOT NULL DEFAULT 0,
    SearchLevel INT NOT NULL DEFAULT 0,
    CorpID NVARCHAR(50),
    Status INT NOT NULL DEFAULT 0,
    UserID NVARCHAR(50),
    Description NVARCHAR(500),
    ShipType INT NOT NULL DEFAULT 0,
    IsSystem INT NOT NULL DEFAULT 0
)
GO
CREATE TABLE t_shiparea (
    ID INT IDENTITY(1,1) PRIMARY KEY,
    ModeID INT NOT NULL DEFAULT 0,
    Start_Areas NVARCHAR(MAX),
    End_Areas NVARCHAR(MAX),
    Start_Areas_Id NVARCHAR(MAX),
    End_Areas_Id NVARCHAR(MAX),
    Price DECIMAL(18,2) NOT NULL DEFAULT 0,
    AddPrice DECIMAL(18,2) NOT NULL DEFAULT 0,
    Description NVARCHAR(500),
    Formula NVARCHAR(500)
)
GO
CREATE TABLE t_consignee (
    ID INT IDENTITY(1,1) PRIMARY KEY,
    Conty INT NOT NULL DEFAULT 0,
    City INT NOT NULL DEFAULT 0,
    District INT NOT NULL DEFAULT 0,
    Address NVARCHAR(255),
    Name NVARCHAR(50),
    Email NVARCHAR(100),
    PostCode NVARCHAR(20),
    Tel NVARCHAR(50),
    Mobile NVARCHAR(50),
    CustID NVARCHAR(50)
)
GO
-- 6-digit area codes, ParentID 0 = province
CREATE TABLE t_city (
    CityID INT NOT NULL PRIMARY KEY,
    CityName NVARCHAR(50) NOT NULL DEFAULT '',
    AreaCode NVARCHAR(10),
    ParentID INT NOT NULL DEFAULT 0,
    PYM NVARCHAR(50)
)
GO

-- ---------------------------------------------------------------- members and shops
-- no ischeck/book columns: dbt_goods1.cs:407-411 joins t_goods and t_user unqualified
CREATE TABLE t_user (
    UId INT IDENTITY(1,1) PRIMARY KEY,
    UserName NVARCHAR(50) NOT NULL DEFAULT '',
    PassWord NVARCHAR(50) NOT NULL DEFAULT '',
    Status INT NOT NULL DEFAULT 0,
    UserType INT NOT NULL DEFAULT 0,
    Question NVARCHAR(100),
    Answer NVARCHAR(100),
    PYM NVARCHAR(50),
    EmailAuthState INT NOT NULL DEFAULT 0,
    EmailAuthKey NVARCHAR(100),
    RealNameAuthState INT NOT NULL DEFAULT 0,
    Points INT NOT NULL DEFAULT 0,
    CreateDateTime DATETIME,
    CardType INT NOT NULL DEFAULT 0,
    ECardCode NVARCHAR(50),
    BCardCode NVARCHAR(50),
    ECardPassWord NVARCHAR(50),
    BCardPassWord NVARCHAR(50),
    LoginType INT NOT NULL DEFAULT 0,
    TrueName NVARCHAR(50),
    Phone NVARCHAR(50),
    Email NVARCHAR(100),
    Mobile NVARCHAR(50),
    Fax NVARCHAR(50),
    QQ NVARCHAR(20),
    Address NVARCHAR(255),
    CardCode NVARCHAR(50),
    District INT NOT NULL DEFAULT 0,
    Conty INT NOT NULL DEFAULT 0,
    City INT NOT NULL DEFAULT 0,
    OtherAddress NVARCHAR(255),
    LastLoginTime DATETIME,
    LoginTimes INT NOT NULL DEFAULT 0,
    IfNeedCard INT NOT NULL DEFAULT 0,
    CardApplyDate DATETIME
)
GO
CREATE TABLE t_shopperext (
    ExtID INT IDENTITY(1,1) PRIMARY KEY,
    UserName NVARCHAR(50),
    Category INT NOT NULL DEFAULT 0,
    CompanyName NVARCHAR(200),
    ContactName NVARCHAR(50),
    Info NVARCHAR(MAX),
    Scope NVARCHAR(MAX),
    Remarks NVARCHAR(MAX),
    IsCommend INT NOT NULL DEFAULT 0,
    Hits INT NOT NULL DEFAULT 0,
    Bus NVARCHAR(255),
    UnionID NVARCHAR(50),
    ShopID INT NOT NULL DEFAULT 0
)
GO

-- ================================================================ seed rows
-- Identity keys are left out, on a fresh database they come out as 1, 2, 3 in the order below.

-- site id 1, sitedir = appSettings sitepath and sitedir (it), watersetting has 9 fields split by |
INSERT INTO t_website (site_name, site_title, subtitle, site_url, site_domain, site_keyword, site_email, site_copyright, sitedescription,
    site_friends, reg_text, lockip, watersetting, sitedir, parentid, parentpath, orderid, title)
VALUES (N'ObneLin CMS', N'ObneLin CMS', N'', N'/', N'localhost', N'ObneLin,CMS', N'admin@localhost', N'Copyright (c) ObneLin CMS', N'ObneLin CMS',
    N'', N'', N'', N'120|40|0|9|ObneLin|14|#FFFFFF|Arial|', N'it', 0, N'0,1,', 1, N'ObneLin CMS');
GO
-- RoleID 1 = super admin (the pages test RoleID == "1")
INSERT INTO t_roles (Description) VALUES (N'超级管理员'), (N'网站管理员'), (N'编辑');
GO
-- admin / admin (upper-case hex MD5 of the UTF-8 bytes)
INSERT INTO t_admin (username, password, lastloginip, lastlogintime, logintimes, roleid, truename, siteid, depart, orderid, UserType)
VALUES (N'admin', N'21232F297A57A5A743894A0E4A801FC3', N'127.0.0.1', '2024-01-01 00:00:00.000', 0, 1, N'管理员', 1, N'', 0, 0);
GO
INSERT INTO t_permissioncatagory (CategoryID, Description) VALUES (1, N'内容管理'), (2, N'系统管理'), (3, N'商城管理');
GO
INSERT INTO t_permissions (Description, CategoryID) VALUES
    (N'文章管理', 1), (N'栏目管理', 1), (N'图片管理', 1), (N'下载管理', 1),
    (N'站点管理', 2), (N'用户管理', 2),
    (N'商品管理', 3), (N'订单管理', 3);
GO
-- channels 1..4 are hard-coded in the pages: 1 articles, 2 photos, 3 downloads, 4 shop
INSERT INTO t_channel (orders, ChannelName, Caption, ChannelDir, StopChannel, IsHidden, ChannelType, modules, ModuleName, siteid) VALUES
    (1, N'新闻', N'新闻', N'Article', 0, 0, 1, 1, N'Article', 1),
    (2, N'图片', N'图片', N'Photo', 0, 0, 1, 2, N'Photo', 1),
    (3, N'下载', N'下载', N'Soft', 0, 0, 1, 3, N'Soft', 1),
    (4, N'商城', N'商城', N'Shop', 0, 0, 1, 4, N'Shop', 1);
GO
-- one root class per channel (ClassID explicit, chained by PrevID/NextID like st_Class.Insert does)
INSERT INTO t_class (ClassID, ChannelID, ClassName, ClassType, OpenType, ParentID, ParentPath, Depth, RootID, Child, arrChildID, PrevID, NextID, OrderID,
    Readme, Setting, LinkUrl, ClassPicUrl, ClassDir, ParentDir, SkinID, TemplateID, ShowOnTop, ShowOnIndex, IsElite, EnableAdd, EnableProtect, MaxPerPage,
    DefaultItemTemplate, DefaultItemSkin, ItemListOrderType, ItemOpenType, ItemCount, ClassPurview, EnableComment, CheckComment, PresentExp,
    listpagetemplate, contentpagetemplate, contentpageformat, ListNavigation, ContentNavigation, siteid) VALUES
    (1, 1, N'新闻', 1, 0, 0, N'0,1,', 0, 1, 0, N'', 0, 2, 0, N'', 0, N'', N'', N'news', N'', 0, 0, 0, 1, 0, 1, 0, 20, 0, 0, 0, 0, 0, 0, 1, 0, 0,
        N'{sm.sitepath}/templates/list.html', N'{sm.sitepath}/templates/content.html', N'{yyyy}-{MM}/{dd}/{ID}',
        N'<a href="{sm.installpath}/index.html">首页</a> > {ParentPath}', N'<a href="{sm.installpath}/index.html">首页</a> > {ParentPath}', 1),
    (2, 2, N'相册', 1, 0, 0, N'0,2,', 0, 2, 0, N'', 1, 3, 0, N'', 0, N'', N'', N'photo', N'', 0, 0, 0, 1, 0, 1, 0, 20, 0, 0, 0, 0, 0, 0, 1, 0, 0,
        N'{sm.sitepath}/templates/list.html', N'{sm.sitepath}/templates/content.html', N'{ID}',
        N'<a href="{sm.installpath}/index.html">首页</a> > {ParentPath}', N'<a href="{sm.installpath}/index.html">首页</a> > {ParentPath}', 1),
    (3, 3, N'软件', 1, 0, 0, N'0,3,', 0, 3, 0, N'', 2, 4, 0, N'', 0, N'~/sm/soft/softlist.aspx?classid=3', N'', N'soft', N'', 0, 0, 0, 1, 0, 1, 0, 20, 0, 0, 0, 0, 0, 0, 1, 0, 0,
        N'{sm.sitepath}/templates/list.html', N'{sm.sitepath}/templates/content.html', N'{ID}',
        N'<a href="{sm.installpath}/index.html">首页</a> > {ParentPath}', N'<a href="{sm.installpath}/index.html">首页</a> > {ParentPath}', 1),
    (4, 4, N'商品', 1, 0, 0, N'0,4,', 0, 4, 0, N'', 3, 0, 0, N'', 0, N'', N'', N'goods', N'', 0, 0, 0, 1, 0, 1, 0, 20, 0, 0, 0, 0, 0, 0, 1, 0, 0,
        N'{sm.sitepath}/templates/list.html', N'{sm.sitepath}/templates/content.html', N'{ID}',
        N'<a href="{sm.installpath}/index.html">首页</a> > {ParentPath}', N'<a href="{sm.installpath}/index.html">首页</a> > {ParentPath}', 1);
GO
-- the first vote row is "the" poll (voteview.aspx.cs reads it unguarded)
INSERT INTO t_vote (votetitle, vote, votenum, flag, votetype) VALUES (N'您对本站的评价', N'很好|一般|较差', N'0|0|0', 1, 0);
GO
-- ad place 1 (AdList_Add.aspx.cs needs a place to pick)
INSERT INTO t_adplace (BoardName, Readme, AdRate, FileName, Maxads, useup, SiteID, title, orderid) VALUES (N'首页横幅', N'', 0, N'ad_1.js', 1, 1, 1, N'首页横幅', 0);
GO
-- provinces / cities / districts
INSERT INTO t_city (CityID, CityName, AreaCode, ParentID, PYM) VALUES
    (110000, N'北京市', N'010', 0, N'BJS'),
    (110100, N'北京市辖区', N'010', 110000, N'BJSXQ'),
    (110101, N'东城区', N'010', 110100, N'DCQ'),
    (110102, N'西城区', N'010', 110100, N'XCQ'),
    (110105, N'朝阳区', N'010', 110100, N'CYQ'),
    (110108, N'海淀区', N'010', 110100, N'HDQ'),
    (310000, N'上海市', N'021', 0, N'SHS'),
    (310100, N'上海市辖区', N'021', 310000, N'SHSXQ'),
    (310101, N'黄浦区', N'021', 310100, N'HPQ'),
    (310104, N'徐汇区', N'021', 310100, N'XHQ'),
    (310115, N'浦东新区', N'021', 310100, N'PDXQ'),
    (330000, N'浙江省', N'', 0, N'ZJS'),
    (330100, N'杭州市', N'0571', 330000, N'HZS'),
    (330102, N'上城区', N'0571', 330100, N'SCQ'),
    (330106, N'西湖区', N'0571', 330100, N'XHQ'),
    (440000, N'广东省', N'', 0, N'GDS'),
    (440100, N'广州市', N'020', 440000, N'GZS'),
    (440103, N'荔湾区', N'020', 440100, N'LWQ'),
    (440106, N'天河区', N'020', 440100, N'THQ'),
    (440300, N'深圳市', N'0755', 440000, N'SZS'),
    (440304, N'福田区', N'0755', 440300, N'FTQ'),
    (440305, N'南山区', N'0755', 440300, N'NSQ');
GO
-- member / member (UId 1, ordinary member: UserType 1)
INSERT INTO t_user (UserName, PassWord, Status, UserType, Question, Answer, PYM, EmailAuthState, EmailAuthKey, RealNameAuthState, Points, CreateDateTime,
    CardType, ECardCode, BCardCode, ECardPassWord, BCardPassWord, LoginType, TrueName, Phone, Email, Mobile, Fax, QQ, Address, CardCode,
    District, Conty, City, OtherAddress, LastLoginTime, LoginTimes, IfNeedCard, CardApplyDate)
VALUES (N'member', N'AA08769CDCB26674C6706093503FF0A3', 0, 1, N'', N'', N'member', 0, N'', 0, 0, '2024-01-01 00:00:00.000',
    0, N'', N'', N'', N'', 0, N'测试会员', N'010-12345678', N'member@localhost', N'13800000000', N'', N'', N'北京市 北京市辖区 东城区 示例路1号', N'',
    110101, 110000, 110100, N'示例路1号', '2024-01-01 00:00:00.000', 0, 0, '2024-01-01 00:00:00.000');
GO
-- the shop of goods added in the admin (goods_add never sets ShopId, so it is 0)
INSERT INTO t_shopperext (UserName, Category, CompanyName, ContactName, Info, Scope, Remarks, IsCommend, Hits, Bus, UnionID, ShopID)
VALUES (N'admin', 0, N'ObneLin 商城', N'管理员', N'', N'', N'', 0, 0, N'', N'', 0);
GO
-- default shipping mode 1: nationwide flat rate (Type 0), 10 per first 1000, 5 per further 1000
INSERT INTO t_shipmode (Name, Weight, AddWeight, Price, AddPrice, Disabled, Gateway, Rate, Type, Protect, Protect_Rate, MinPrice, MaxPrice,
    SearchLevel, CorpID, Status, UserID, Description, ShipType, IsSystem)
VALUES (N'普通快递', 1000, 1000, 10.00, 5.00, 0, 0, 0, 0, 0, 0, 0, 0, 0, N'', 1, N'', N'全国统一运费', 0, 0);
GO
-- its area row, as ShipModeAdd.aspx.cs writes it for Type 0 (getShip reads Price/AddPrice from here)
INSERT INTO t_shiparea (ModeID, Start_Areas, End_Areas, Start_Areas_Id, End_Areas_Id, Price, AddPrice, Description, Formula)
VALUES (1, N'全国统一设置', N'0', N'全国统一设置', N'0', 10.00, 5.00, N'', N'');
GO
-- goods attributes of the shop class 4 (attr_type = class id); no admin page adds attributes, goods_ext_add.aspx sets their values per goods
INSERT INTO t_attribute (attr_name, attr_input_type, attr_type, attr_values, sort_order) VALUES
    (N'颜色', 1, 4, N'红色,蓝色,黑色', 1),
    (N'材质', 0, 4, N'', 2);
GO

-- ---------------------------------------------------------------- stored procedures (sCommon.cs)
-- paging of sCommon.GetListPage(tblName, ...): [0] one page of the rows, [1] when @IsCount = 1 the number of rows
CREATE PROCEDURE GetRecordFromPage
    @tblName VARCHAR(255),
    @fldName VARCHAR(255),
    @OrderfldName VARCHAR(255),
    @StatfldName VARCHAR(255),
    @PageSize INT,
    @PageIndex INT,
    @IsCount BIT,
    @OrderType BIT,
    @strWhere VARCHAR(1000)
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @from NVARCHAR(MAX) = @tblName + CASE WHEN LTRIM(@strWhere) <> '' THEN ' WHERE ' + @strWhere ELSE '' END;
    DECLARE @sql NVARCHAR(MAX) = 'SELECT ' + @fldName + ' FROM ' + @from
        + ' ORDER BY ' + @OrderfldName + CASE WHEN @OrderType = 1 THEN ' DESC' ELSE ' ASC' END
        + ' OFFSET ' + CAST((@PageIndex - 1) * @PageSize AS VARCHAR(20)) + ' ROWS FETCH NEXT ' + CAST(@PageSize AS VARCHAR(20)) + ' ROWS ONLY';
    EXEC (@sql);
    IF @IsCount = 1
        EXEC ('SELECT COUNT(*) FROM ' + @from);
END
GO
-- paging of sCommon.GetListPage(IndexField, ...): @TablesAndWhere is "table where ...", @OrderFields "order by ..."
CREATE PROCEDURE P_page
    @IndexField VARCHAR(255),
    @AllFields VARCHAR(1000),
    @TablesAndWhere VARCHAR(1000),
    @OrderFields VARCHAR(255),
    @PageSize INT,
    @PageIndex INT,
    @RecordCount INT OUTPUT,
    @PageCount INT OUTPUT
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @sql NVARCHAR(MAX) = N'SELECT @n = COUNT(*) FROM ' + @TablesAndWhere;
    EXEC sp_executesql @sql, N'@n INT OUTPUT', @n = @RecordCount OUTPUT;
    SET @PageCount = (@RecordCount + @PageSize - 1) / @PageSize;
    SET @sql = 'SELECT ' + @AllFields + ' FROM ' + @TablesAndWhere + ' ' + @OrderFields
        + ' OFFSET ' + CAST((@PageIndex - 1) * @PageSize AS VARCHAR(20)) + ' ROWS FETCH NEXT ' + CAST(@PageSize AS VARCHAR(20)) + ' ROWS ONLY';
    EXEC (@sql);
END
GO
-- paging of a whole select (its own order by included); @nPageCount is the page index.
-- A static read-only cursor: sp_cursoropen gives [0] an empty result set and the row count, sp_cursorfetch [1] the page.
CREATE PROCEDURE up_DivPageBySql
    @strSql VARCHAR(8000),
    @nPageSize INT,
    @nPageCount INT,
    @RecordCount INT OUTPUT
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @cursor INT, @first INT = (@nPageCount - 1) * @nPageSize + 1;
    EXEC sp_cursoropen @cursor OUTPUT, @strSql, 8, 1, @RecordCount OUTPUT;
    EXEC sp_cursorfetch @cursor, 16, @first, @nPageSize;
    EXEC sp_cursorclose @cursor;
END
GO
-- the next order number: @Name + yyyyMMdd of @date + a 4-digit sequence of that day, after the orders in T_Order
CREATE PROCEDURE p_NextBH_Order
    @Name VARCHAR(10),
    @date DATETIME,
    @bh VARCHAR(20) OUTPUT
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @prefix VARCHAR(20) = LTRIM(RTRIM(@Name)) + CONVERT(CHAR(8), @date, 112), @last VARCHAR(20);
    SELECT @last = MAX(OrderId) FROM T_Order WHERE OrderId LIKE @prefix + '%';
    SET @bh = @prefix + FORMAT(ISNULL(CAST(SUBSTRING(@last, LEN(@prefix) + 1, 20) AS INT), 0) + 1, '0000');
    SELECT @bh;
END
GO
-- the same number for sCommon.GetBH(Name, m, date, bh)
CREATE PROCEDURE p_NextBH
    @Name VARCHAR(10),
    @m VARCHAR(10),
    @date DATETIME,
    @bh VARCHAR(20) OUTPUT
AS
    EXEC p_NextBH_Order @Name, @date, @bh OUTPUT;
GO
