create table OutOfRouteReads (
    EndPointID bigint,
    RawRead nvarchar(50),
    EndPointReadDateTime datetime,
    DataCollectorID nvarchar(50),
    TamperCount1 tinyint,
    EndPointTypeReceived tinyint,
    DataCollectorUserID nvarchar(50),
    ReadDecodedFlag tinyint
);
