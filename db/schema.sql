-- The table that the program's query reads: one row a record of the flow meter.
CREATE TABLE FlowRecord (
    Time DATETIME NOT NULL,
    Flow_rate FLOAT,
    Flow_velocity FLOAT,
    Net_totalizer FLOAT,
    Positive_totalizer FLOAT,
    Negative_totalizer FLOAT,
    Energy_rate FLOAT,
    Heat_total FLOAT,
    Cool_total FLOAT,
    CH1_temperature FLOAT,
    CH2_temperature FLOAT
);
