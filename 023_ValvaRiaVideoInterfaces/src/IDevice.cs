/*
 * Declares the contract a measuring device offers the application: PreInit and Init return
 * ReturnCodes, and Shutdown ends its use. Functions and Values ids each have Check calls beside
 * the calls that act on them. OSD objects are described through ObjectTableEntry, and
 * BackgroundTask receives a tick count.
 */
namespace ValvaRia.VideoInterfaces
{
    public interface IDevice
    {
        /////////////////////////////////
        // DEVICE INITIALIZE/SHUTDOWN
        /////////////////////////////////

        ReturnCodes PreInit();

        ReturnCodes Init();

        void Shutdown();


        /////////////////////////////////
        // DEVICE FUNCTIONS
        /////////////////////////////////


        ReturnCodes CheckFunction(Functions functionID);


        ReturnCodes ExecuteFunction(Functions functionID, int i1, int i2, int i3, string s);


        /////////////////////////////////
        // DEVICE VALUES
        /////////////////////////////////


        ReturnCodes CheckValue(Values valueID);

        ReturnCodes CheckValueSet(Values valueID);


        double GetValue(Values valueID, out bool isValid);


        MeasuringUnits GetValueUnit(Values valueID);


        ReturnCodes SetValue(Values valueID, double value);



        /////////////////////////////////
        // DEVICE OSD OBJECTS
        /////////////////////////////////

        ObjectTableEntry CheckObject(OSDObjects objectID);


        void BackgroundTask(int tickCount);

    }
}
