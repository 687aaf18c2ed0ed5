/*
 * Declares AutoMapper conversions from data-access entities to their business-layer counterparts,
 * which are registered when the profile is constructed.
 */
using AutoMapper;

namespace BusinessLayer
{
    public class BusinessProfile : Profile
    {
        public BusinessProfile()
        {
            CreateMapper();
        }
        private void CreateMapper()
        {
            // Only these three source-to-destination pairs are declared, and each goes one way.
            CreateMap<DataAccessLayer.Model.Models.DataEntity, BusinessLayer.Model.Models.BaseInfo>();
            CreateMap<DataAccessLayer.Model.Models.Company, BusinessLayer.Model.Models.CompanyInfo>();
            CreateMap<DataAccessLayer.Model.Models.ArSubledger, BusinessLayer.Model.Models.ArSubledgerInfo>();
        }
    }
}
