/*
 * Holds one OSD object's description, as returned by IDevice.CheckObject: its id, its name, its
 * capability flags, and its initial visibility and position. Every constructor sets Name to an
 * empty string and leaves the capability flags false. Only the four-argument constructor sets the
 * initial state; the other two leave it false with both positions at zero.
 */
namespace ValvaRia.VideoInterfaces
{
    public class ObjectTableEntry
    {
        public OSDObjects ObjectID;
        public string Name;
        public bool Supported;
        public bool CanToggle;
        public bool CanOnOff;
        public bool CanPosition;
        public bool CanFormat;
        public bool CanToggleContent;

        public bool InitIsActive;
        public int InitXPos;
        public int InitYPos;


        public ObjectTableEntry(OSDObjects objectID)
        {
            ObjectID = objectID;
            Name = "";
        }

        public ObjectTableEntry()
        {
            ObjectID = OSDObjects.none;
            Name = "";
        }

        public ObjectTableEntry(OSDObjects objectID, bool isActive, int xPos, int yPos)
        {
            ObjectID = objectID;

            InitIsActive = isActive;
            InitXPos = xPos;
            InitYPos = yPos;

            Name = "";
        }
    } // class ObjectTableEntry
} // namespace 
