/*
 * Declares the business-layer food operations: add and list return DTOs, while update and delete
 * take no input and return nothing.
 */
using ModelsAndDTOs.DTOs;
using ModelsAndDTOs.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BusinessLayer.Interfaces
{
    public interface IFoodService
    {
        Task<FoodDTO> AddFood(CreateFoodRequestModel createFoodRequestModel);

        Task UpdateFood();

        Task DeleteFood();

        Task<List<FoodDTO>> GetAvailableFood();
    }
}
