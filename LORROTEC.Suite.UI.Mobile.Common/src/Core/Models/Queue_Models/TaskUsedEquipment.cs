/*
 * Groups the equipment used on one task under that task's id. Its constructors build the list in
 * three ways: as a copy of another instance, from a single item, or from a list given by the
 * caller.
 */
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using System.Collections.Generic;

namespace LORROTEC.Suite.UI.Mobile.Common.Core.Models.Queue_Models
{
    public class TaskUsedEquipment
    {
        public int ID_TASK;
        public List<OpLocationEquipment> equipment;

        public TaskUsedEquipment() { }

        /// <summary>
        /// The copy's list is never null, even when the source list is null or empty. Each item is
        /// cast to DB_LOCATION_EQUIPMENT and wrapped in a new OpLocationEquipment, so the copy
        /// holds its own item objects.
        /// </summary>
        public TaskUsedEquipment(TaskUsedEquipment clone)
        {
            ID_TASK = clone.ID_TASK;
            equipment = new List<OpLocationEquipment>();
            if (clone.equipment != null && clone.equipment.Count > 0)
            {
                foreach (var locationEquipmentToClone in clone.equipment)
                {
                    equipment.Add(new OpLocationEquipment((DB_LOCATION_EQUIPMENT)locationEquipmentToClone));
                }
            }
        }

        public TaskUsedEquipment(int ID_TASK, OpLocationEquipment equipment)
        {
            this.ID_TASK = ID_TASK;
            this.equipment = new List<OpLocationEquipment> { equipment };
        }
        /// <summary>
        /// The caller's list is stored by reference, so later changes to it show up here. A null
        /// list stays null.
        /// </summary>
        public TaskUsedEquipment(int ID_TASK, List<OpLocationEquipment> equipment)
        {
            this.ID_TASK = ID_TASK;
            this.equipment = equipment;
        }
    }
}
