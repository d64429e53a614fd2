/*
 * Reads teaching buildings through one StoreDBDataContext and queues their inserts and deletes,
 * which reach the database only when Save calls SubmitChanges.
 */
using System;
using System.Linq;

namespace CRMS.Models
{
    public class BuildingRep
    {
        StoreDBDataContext storeDB = new StoreDBDataContext();
        //-------------------------------------------------
        //获取所有教学楼
        public IQueryable<TeachingBuilding> GetBuildings()
        {
            return storeDB.TeachingBuildings;
        }
        //---------------------------------------------
        //按教学楼编号查找
        public TeachingBuilding GetBuidingByID(string id)
        {
            // Only the argument is trimmed, not the stored id; SingleOrDefault returns null when
            // no building matches and throws if more than one does.
            return storeDB.TeachingBuildings.SingleOrDefault(b => b.TeachingBuildingId == id.Trim());
        }
        //按教学楼名称查找
        public TeachingBuilding GetBuildingByName(string name)
        {
            return storeDB.TeachingBuildings.SingleOrDefault(b => b.TeachingBuildingName == name.Trim());
        }

        #region 数据变更
        //---------------------------------------------
        //添加教学楼
        public void Add(TeachingBuilding building)
        {
            storeDB.TeachingBuildings.InsertOnSubmit(building);
        }
        //----------------------------------------------
        //删除教学楼、包括所有教室
        public void Delete(TeachingBuilding building)
        {
            // The building's classrooms are queued for deletion with it, so one Save removes the
            // building and all its rooms together.
            storeDB.Classrooms.DeleteAllOnSubmit(building.Classrooms);
            storeDB.TeachingBuildings.DeleteOnSubmit(building);
        }
        public void Save()
        {
            // Submits every change queued by Add and Delete on this instance in one call.
            storeDB.SubmitChanges();
        }
        #endregion
    }
}
